/*
 * Declares an internal class whose static Initialize method, instance constructor and static
 * constructor all have empty bodies, each marked NoInlining so the JIT keeps it as a separate
 * call.
 */
using System.Runtime.CompilerServices;

namespace ModuleSupport
{
    internal class ModuleInitializer
    {
        private static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleInitializer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ModuleInitializer()
        {
        }
    }
}
