// Stand-in server for the app's remote services; see StubServer.cs and the README.
StubServer.Server.Start(args).WaitForShutdown();
