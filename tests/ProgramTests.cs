using System;
using System.IO;
using System.Reflection;
using Microsoft.SqlServer.Management.Common;
using Xunit;

namespace ScirptMultipleUrn.Tests
{
    public class ProgramTests
    {
        // No SQL Server listens here: the first Script call must stop the run in SMO's
        // connection error before any script file is written.
        [Fact]
        public void RunWithoutServerFailsToConnectAndWritesNoScript()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            Environment.CurrentDirectory = folder;
            MethodInfo main = Assembly.Load("ScirptMultipleUrn").EntryPoint;

            var error = Assert.Throws<TargetInvocationException>(
                () => main.Invoke(null, new object[] { new string[0] }));

            Assert.IsType<ConnectionFailureException>(error.InnerException);
            Assert.False(File.Exists(Path.Combine(folder, "AWDep.sql")));
        }
    }
}
