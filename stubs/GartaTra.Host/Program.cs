// Stands in for the phone: runs the app on this machine and reads typed commands (README, "Start").
using GartaTra.Host;

var data = args.SkipWhile(a => a != "--data").Skip(1).FirstOrDefault()
    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".gartatra-host");
AppHost host;
try
{
    host = AppHost.Start(data);
}
catch (HostException e)
{
    Console.Error.WriteLine("[host] " + e.Message);
    return 1;
}
using (host)
    host.Run(Console.In);
return 0;
