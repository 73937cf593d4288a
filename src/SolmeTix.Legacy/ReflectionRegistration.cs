/*
 * Registers the Legacy assembly's page view models, controllers and interfaces with
 * ReflectionTypes when the module loads, so they stay reachable by reflection. Open generic types
 * are named with a backtick and their arity, as in DataPageLoadController`2.
 */
using System.Runtime.CompilerServices;
using SolmeTix.Trimming;

namespace SolmeTix.Generated;

internal static class ReflectionRegistration
{
    /// <summary>
    /// Runs once, before other code in the module. Type.GetType with throwOnError true throws on a
    /// misspelled name instead of returning null.
    /// </summary>
    [ModuleInitializer]
    internal static void Initialize()
    {
        ReflectionTypes.Register(System.Type.GetType("SolmeTix.Legacy.ComplexPageVM`1, SolmeTix.Legacy", true)!);
        ReflectionTypes.Register(System.Type.GetType("SolmeTix.Legacy.DataPageLoadController`2, SolmeTix.Legacy", true)!);
        ReflectionTypes.Register(System.Type.GetType("SolmeTix.Legacy.DataPageVM`1, SolmeTix.Legacy", true)!);
        ReflectionTypes.Register(System.Type.GetType("SolmeTix.Legacy.IDataPageVM, SolmeTix.Legacy", true)!);
        ReflectionTypes.Register(System.Type.GetType("SolmeTix.Legacy.IProcessPageVM, SolmeTix.Legacy", true)!);
        ReflectionTypes.Register(System.Type.GetType("SolmeTix.Legacy.ProcessBindingController`1, SolmeTix.Legacy", true)!);
        ReflectionTypes.Register(System.Type.GetType("SolmeTix.Legacy.ProcessBindingController`2, SolmeTix.Legacy", true)!);
        ReflectionTypes.Register(System.Type.GetType("SolmeTix.Legacy.ProcessPageVM, SolmeTix.Legacy", true)!);
    }
}
