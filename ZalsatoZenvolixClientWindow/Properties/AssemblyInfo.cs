using System.Runtime.CompilerServices;

// The main program and the tests use the library's internal ControlExtensions (UIThread).
[assembly: InternalsVisibleTo("Zalsato.Zenvolix.Client.MobileMarket")]
[assembly: InternalsVisibleTo("ZenvolixTests")]
