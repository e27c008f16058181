using System.Reflection;

[assembly: AssemblyTitle("WinAppConfigAdmin")]
[assembly: AssemblyDescription("Gateway Config Admin")]
[assembly: AssemblyProduct("WinAppConfigAdmin")]
[assembly: AssemblyVersion("9.1.0.5")]
