using HIPAABase;

namespace HIPAAUtilities
{
    public static class RegistryMigrationWrapper
    {
        /// <summary>
        /// Settings still under the old top-level key are moved once under HIPAAsuite; the move
        /// restarts the program.
        /// </summary>
        public static void CheckIfRegistryUsingTopLevel()
        {
            if (RegistryBase.IsUsingTopLevelRegistry() && !RegistryBase.CheckIfUserAttemptedMigrationBefore())
                RegistryBase.MigrateKeysFromTopLevel();
        }
    }
}
