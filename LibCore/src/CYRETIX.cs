using System;
using System.Runtime.CompilerServices;
//
// AssemblyInfo contains data about the current assembly.
//
[assembly: System.Reflection.AssemblyVersion("1.0.0.0")]
[assembly: System.Reflection.AssemblyDescription("Core utilities and tools")]
[assembly: System.Reflection.AssemblyConfiguration(@"Alpha Version")]
[assembly: System.Reflection.AssemblyTitle("LibCore")]
[assembly: System.CLSCompliant(true)]
[assembly: System.Reflection.AssemblyCompany("BelvoRio Inc.")]
[assembly: System.Reflection.AssemblyCopyright("(C) BelvoRio Inc., 2008-2011. All Rights Reserved.")]
[assembly: System.Reflection.AssemblyTrademark("")]
[assembly: System.Reflection.AssemblyCulture("")]
