/*
 * Places one UIElement over an adorned element in WPF's adorner layer. The child is registered as
 * the adorner's only visual child, then measured and arranged at the adorned element's rendered
 * size, whatever size layout offers.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace synonia.Common.Utils
{
    /// <summary>
    /// Shows one child over the whole adorned element, at that element's size.
    /// </summary>
    public class OverlayAdorner : Adorner
    {
        private readonly UIElement _child;

        public OverlayAdorner(UIElement adorned, UIElement child) : base(adorned)
        {
            _child = child;
            // AddVisualChild, together with the count and getter below, puts the child into this
            // adorner's visual tree so WPF renders it.
            AddVisualChild(child);
        }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index)
        {
            return _child;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // The constraint is ignored; before the adorned element has been laid out, its
            // RenderSize is zero, so the child gets no space.
            _child.Measure(AdornedElement.RenderSize);
            return AdornedElement.RenderSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            _child.Arrange(new Rect(AdornedElement.RenderSize));
            return AdornedElement.RenderSize;
        }
    }
}
