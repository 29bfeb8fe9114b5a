using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Linq;

namespace synonia.Utils
{
    public class ReadDocxUtil
    {
        /// <summary>
        /// The paragraphs of a .docx joined by new lines. A binary .doc is not an Open XML package
        /// and throws.
        /// </summary>
        public static string ReadFileContentDoc(string path)
        {
            using (WordprocessingDocument document = WordprocessingDocument.Open(path, false))
            {
                return String.Join(Environment.NewLine, document.MainDocumentPart.Document.Body.Descendants<Paragraph>().Select(paragraph => paragraph.InnerText));
            }
        }
    }
}
