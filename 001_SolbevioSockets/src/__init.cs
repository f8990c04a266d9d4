using System.Reflection;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;

[assembly: AssemblyVersion("1.0.1776.20211")]
