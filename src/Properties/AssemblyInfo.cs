using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("DashBoard")]
[assembly: AssemblyDescription("Painel de vendas")]
[assembly: AssemblyProduct("DashBoard")]
[assembly: AssemblyCopyright("")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
