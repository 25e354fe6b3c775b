using System;
using System.Linq;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Microsoft.SqlServer.Management.Smo;

namespace ScirptMultipleUrn
{
    class Program
    {
        static void Main(string[] args)
        {
            Scripter scripter = new Scripter(new Server());
            UrnCollection urns = new UrnCollection();

            urns.Add(new Urn(@"Server[@Name='dbhost.example']
                /Database[@Name='pubs']
                /Table[@Name='authors' and @Schema='dbo']"));
            urns.Add(new Urn(@"Server[@Name='dbhost.example']
                /Database[@Name='pubs']
                /Table[@Name='publishers' and @Schema='dbo']"));
       
            // By default the scripter will NOT script dependencies.
            // Scripting dependencies specifies how to script the objects on which this object depends.
            scripter.Options.FileName = "AWDep.sql";
            scripter.Options.WithDependencies = true;
            scripter.Options.ToFileOnly = true;
            scripter.Script(urns);
            
            scripter.Options.FileName = "AWNoDep.sql";
            scripter.Options.WithDependencies = false;
            scripter.Options.ToFileOnly = true;
            scripter.Script(urns);
            
            // A filter can be used to filter out some objects.
            scripter.Options.FileName = "AW2.sql";

            // Returning true drops an object from the script, so only the two listed tables are
            // kept.
            scripter.FilterCallbackFunction =
            delegate(Urn urn)
            {
                // Check whether the object is in our list.
                if (urns.Contains(urn)) return false;
                else return true;
            };

            // Options carry over between calls, so this script still has WithDependencies false
            // and writes to file only.
            scripter.Script(urns);
            // Cleared so the filter does not also apply to the create and drop scripts below.
            scripter.FilterCallbackFunction = null;

            // Script the dependencies of an object if want a script to be run in a specific sequence
            
            // This requires generation of separate scripts for drop and create. 
            
            scripter.Options.FileName = "AWCreates.sql";
            // Passing true walks toward the objects the listed tables depend on, so they are
            // created first; the walk below turns the tree into an ordered list so the
            // script can run in sequence.
            DependencyTree dtree = scripter.DiscoverDependencies(urns, true);
            DependencyCollection dependencies = scripter.WalkDependencies(dtree);
            scripter.ScriptWithList(dependencies);

            scripter.Options.FileName = "AWDrops.sql";
            // Drops are scripted separately from creates; this option stays set after this call.
            scripter.Options.ScriptDrops = true;
            dtree = scripter.DiscoverDependencies(urns, false);
            dependencies = scripter.WalkDependencies(dtree);
            scripter.ScriptWithList(dependencies);
        }
    }
}
