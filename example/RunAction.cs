#:project ../src/CustomActions.csproj
// Plays Windows Installer's part: NAME=VALUE sets a session property, a bare name runs that entry point.
using Enterprise.Installation.CustomActions.Entries1;
using Microsoft.Deployment.WindowsInstaller;

var session = new Session();
foreach (var argument in args)
{
    var parts = argument.Split('=', 2);
    if (parts.Length == 2)
    {
        session[parts[0]] = parts[1];
    }
    else
    {
        Console.WriteLine(typeof(CustomActionEntries).GetMethod(argument)!.Invoke(null, [session]));
    }
}
