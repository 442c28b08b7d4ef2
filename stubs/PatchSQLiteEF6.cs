// Adapts System.Data.SQLite.EF6 1.0.115.5 (its copy in obj, at build time) to System.Data.SQLite 2.0.4 over
// Debian's libsqlite3, which stand in here for the site's SQL Server:
// - its calls of the internal SQLiteConnection.ParseConnectionString(string, bool, bool) get the fourth
//   argument (bool strict, false) that 2.0.4 has instead;
// - its SQL asks SQLite's own changes() in place of last_rows_affected(), which only the SQLite.Interop
//   build defines.
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

public static class PatchSQLiteEF6
{
    public static void Main(string[] args)
    {
        using (ModuleDefinition provider = ModuleDefinition.ReadModule(args[0], new ReaderParameters { ReadWrite = true }))
        {
            foreach (MethodDefinition method in provider.GetTypes().SelectMany(t => t.Methods).Where(m => m.HasBody))
            {
                ILProcessor il = method.Body.GetILProcessor();
                foreach (Instruction instruction in method.Body.Instructions.ToArray())
                {
                    string text = instruction.Operand as string;
                    MethodReference called = instruction.Operand as MethodReference;
                    if (text != null)
                    {
                        instruction.Operand = text.Replace("last_rows_affected()", "changes()");
                    }
                    else if (called != null && called.Name == "ParseConnectionString" && called.Parameters.Count == 3)
                    {
                        MethodReference parse = new MethodReference(called.Name, called.ReturnType, called.DeclaringType);
                        foreach (ParameterDefinition parameter in called.Parameters)
                        {
                            parse.Parameters.Add(new ParameterDefinition(parameter.ParameterType));
                        }
                        parse.Parameters.Add(new ParameterDefinition(provider.TypeSystem.Boolean));
                        il.InsertBefore(instruction, il.Create(OpCodes.Ldc_I4_0));
                        instruction.Operand = parse;
                    }
                }
            }
            provider.Write();
        }
    }
}
