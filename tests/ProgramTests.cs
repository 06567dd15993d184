using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace GenFullTri.Tests
{
    public class ProgramTests
    {
        // Writes the three lists into a new temporary folder and runs the built program on them
        // as a user does; returns the folder and what the program printed.
        static (string dir, string stdout) Run(string list1, string list2, string list3, bool withOutput = true)
        {
            string dir = Directory.CreateTempSubdirectory("genfulltri").FullName;
            var psi = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            psi.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "GenFullTri.dll"));
            foreach (var (name, text) in new[] { ("l1", list1), ("l2", list2), ("l3", list3) })
            {
                File.WriteAllText(Path.Combine(dir, name), text);
                psi.ArgumentList.Add(Path.Combine(dir, name));
            }
            if (withOutput) psi.ArgumentList.Add(Path.Combine(dir, "out"));
            using var p = Process.Start(psi)!;
            string stdout = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            return (dir, stdout);
        }

        static string[] Output(string dir) => File.ReadAllLines(Path.Combine(dir, "out"));

        [Fact]
        public void WritesEveryBlockInOrderThenSilAndSp()
        {
            var (dir, _) = Run("a1\na2\n", "b1\nb2\n", "c1\nc2\n");
            string expected =
                "a1+b1 a1+b2 a2+b1 a2+b2 " +
                "a1-b1+c1 a1-b1+c2 a1-b2+c1 a1-b2+c2 a2-b1+c1 a2-b1+c2 a2-b2+c1 a2-b2+c2 " +
                "b1-c1 b1-c2 b2-c1 b2-c2 " +
                "a1-b1 a1-b2 a2-b1 a2-b2 " +
                "b1-c1+a1 b1-c1+a2 b1-c2+a1 b1-c2+a2 b2-c1+a1 b2-c1+a2 b2-c2+a1 b2-c2+a2 " +
                "c1-a1+b1 c1-a1+b2 c1-a2+b1 c1-a2+b2 c2-a1+b1 c2-a1+b2 c2-a2+b1 c2-a2+b2 " +
                "a1-b1+a1 a1-b1+a2 a1-b2+a1 a1-b2+a2 a2-b1+a1 a2-b1+a2 a2-b2+a1 a2-b2+a2 " +
                "b1-a1+b1 b1-a1+b2 b1-a2+b1 b1-a2+b2 b2-a1+b1 b2-a1+b2 b2-a2+b1 b2-a2+b2 " +
                "sil sp";
            Assert.Equal(expected.Split(' '), Output(dir));
        }

        [Theory]
        // spaces around a unit, blank lines and a repeated unit count as one unit
        [InlineData("  a \n\n a\na\n", "b\n", "c\n", "a+b a-b+c b-c a-b b-c+a c-a+b a-b+a b-a+b sil sp")]
        // the first and third lists share a: a-b+a is built again by a later block and written once
        [InlineData("a\n", "b\n", "a\n", "a+b a-b+a b-a a-b b-a+a a-a+b b-a+b sil sp")]
        // an empty third list drops every block that uses it
        [InlineData("a\n", "b\n", "", "a+b a-b a-b+a b-a+b sil sp")]
        public void AppliesTheListRules(string list1, string list2, string list3, string expected)
        {
            var (dir, _) = Run(list1, list2, list3);
            Assert.Equal(expected.Split(' '), Output(dir));
        }

        [Fact]
        public void FewerThanFourArgumentsPrintsInvalidArgumentAndWritesNothing()
        {
            var (dir, stdout) = Run("a\n", "b\n", "c\n", withOutput: false);
            Assert.Equal("Invalid Argument", stdout.Trim());
            Assert.Equal(3, Directory.GetFiles(dir).Length);
        }
    }
}
