// Stand-in for the trading platform's program, stubs/platform/Program/ORPlat.exe: the utility
// only reads its file version. The build makes the exe from this file with Mono's mcs.
using System.Reflection;

[assembly: AssemblyFileVersion("9.5.1.22")]

class ORPlat
{
    static void Main()
    {
    }
}
