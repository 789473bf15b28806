using System.Reflection;

[assembly: AssemblyTitle("PlayerSpawnApart")]
[assembly: AssemblyDescription("An Implementation of Sam Rowe's PlayerSpawnApart for IL2CPP.")]
[assembly: AssemblyVersion("1.0.0")]
[assembly: AssemblyFileVersion("1.0.0")]
