// Stand-in build step for System.Data.SQLite.EF6 1.0.115.5, which is built against System.Data.SQLite 1.0.115.5
// (not runnable here). Rewrites its copy to run over System.Data.SQLite 2.0.4: the reference points at 2.0.4.0 and
// the one call of SQLiteConnection.ParseConnectionString(string, bool, bool) gets the fourth argument
// (bool strict = false) that 2.0.4 has.
using System;
using System.IO;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

static class Program
{
    static int Main(string[] args)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(args[1])));
        using (var module = ModuleDefinition.ReadModule(args[0]))
        {
            foreach (var r in module.AssemblyReferences.Where(r => r.Name == "System.Data.SQLite"))
                r.Version = new Version(2, 0, 4, 0);
            int calls = 0;
            foreach (var method in module.GetTypes().SelectMany(t => t.Methods).Where(m => m.HasBody))
            {
                var il = method.Body.GetILProcessor();
                foreach (var ins in method.Body.Instructions.ToList())
                {
                    var called = ins.Operand as MethodReference;
                    if (called == null || called.Name != "ParseConnectionString" || called.Parameters.Count != 3)
                        continue;
                    var nuevo = new MethodReference(called.Name, called.ReturnType, called.DeclaringType) { HasThis = called.HasThis };
                    foreach (var p in called.Parameters)
                        nuevo.Parameters.Add(new ParameterDefinition(p.ParameterType));
                    nuevo.Parameters.Add(new ParameterDefinition(module.TypeSystem.Boolean));
                    il.InsertBefore(ins, il.Create(OpCodes.Ldc_I4_0));
                    ins.Operand = nuevo;
                    calls++;
                }
            }
            if (calls != 1)
            {
                Console.Error.WriteLine("ParseConnectionString calls found: " + calls);
                return 1;
            }
            module.Write(args[1]);
        }
        return 0;
    }
}
