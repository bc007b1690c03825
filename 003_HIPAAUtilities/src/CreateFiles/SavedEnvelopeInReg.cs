/*
 * Reads the saved ISA and GS field arrays once, at construction, from the registry values named
 * ISA and GS. CreateEnvelope uses them through ISavedEnvelope.
 */
namespace HIPAAUtilities.CreateFiles
{
  public class SavedEnvelopeInReg : ISavedEnvelope
  {
    private readonly string ISA_HIVE_IN_REG = "ISA";
    private readonly string GS_HIVE_IN_REG = "GS";

    public DynamicArrayNamespace.DynamicArray SavedISA { get; }

    public DynamicArrayNamespace.DynamicArray SavedGS { get; }

    public SavedEnvelopeInReg(RegistryUtil reg)
    {
      SavedISA = reg.GetFieldInArray(ISA_HIVE_IN_REG);
      SavedGS = reg.GetFieldInArray(GS_HIVE_IN_REG);
    }
  }
}
