// Stand-in for the app's backends: starts the stand-in server (bind it with --urls http://127.0.0.1:PORT).
GartaTra.StandInServer.StandIn.Create(args).Run();
