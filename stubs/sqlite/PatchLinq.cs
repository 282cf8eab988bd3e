// Build step for this machine (run by Jalrafen.Web.csproj with mono): makes the legacy Entity
// Framework provider System.Data.SQLite.Linq 1.0.115.5 run with System.Data.SQLite 2.0.4 on the
// plain e_sqlite3 library. It retargets ParseConnectionString(string,bool,bool) to the 2.0.4 form,
// which takes a fourth bool (strict, passed as false), and has the generated SQL read changes(),
// which gives what last_rows_affected() gives and which e_sqlite3 has.
// Usage: mono PatchLinq.exe <System.Data.SQLite.Linq.dll> <System.Data.SQLite.dll> <output dll>
using System;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

class PatchLinq
{
    static void Main(string[] args)
    {
        ModuleDefinition linq = ModuleDefinition.ReadModule(args[0]);
        ModuleDefinition sqlite = ModuleDefinition.ReadModule(args[1]);
        MethodDefinition parse = sqlite.GetType("System.Data.SQLite.SQLiteConnection").Methods
            .First(m => m.Name == "ParseConnectionString" && m.IsStatic && m.Parameters.Count == 4
                && m.Parameters[0].ParameterType.FullName == "System.String");
        foreach (MethodDefinition method in linq.GetTypes().SelectMany(t => t.Methods).Where(m => m.HasBody))
        {
            ILProcessor il = method.Body.GetILProcessor();
            foreach (Instruction i in method.Body.Instructions.ToArray())
            {
                MethodReference called = i.Operand as MethodReference;
                if (called != null && called.Name == "ParseConnectionString" && called.Parameters.Count == 3)
                {
                    il.InsertBefore(i, il.Create(OpCodes.Ldc_I4_0));
                    i.Operand = linq.ImportReference(parse);
                }
                string text = i.Operand as string;
                if (text != null && text.Contains("last_rows_affected()"))
                {
                    i.Operand = text.Replace("last_rows_affected()", "changes()");
                }
            }
        }
        linq.Write(args[2]);
    }
}
