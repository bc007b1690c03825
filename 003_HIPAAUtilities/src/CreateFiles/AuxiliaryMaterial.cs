/*
 * Holds contracts for editing the EDI envelope. EDIVersion separates the original, 4010 and 5010
 * formats. IFrmCreate exposes one control for each element of the X12 ISA segment (sixteen) and GS
 * segment (eight), some of them as combo boxes.
 */
using DynamicArrayNamespace;
using System.Windows.Forms;

namespace HIPAAUtilities.CreateFiles
{
    public enum EDIVersion { OriginalVersion, Version4010, Version5010 }
    public interface IFrmCreate
    {
        ComboBox ISA1 { get; }
        TextBox ISA2 { get; }
        ComboBox ISA3 { get; }
        TextBox ISA4 { get; }
        ComboBox ISA5 { get; }
        TextBox ISA6 { get; }
        ComboBox ISA7 { get; }
        TextBox ISA8 { get; }
        TextBox ISA9 { get; }
        TextBox ISA10 { get; }
        TextBox ISA11 { get; }
        TextBox ISA12 { get; }
        TextBox ISA13 { get; }
        ComboBox ISA14 { get; }
        ComboBox ISA15 { get; }
        TextBox ISA16 { get; }
        TextBox GS1 { get; }
        TextBox GS2 { get; }
        TextBox GS3 { get; }
        TextBox GS4 { get; }
        TextBox GS5 { get; }
        TextBox GS6 { get; }
        TextBox GS7 { get; }
        TextBox GS8 { get; }
    }

    /// <summary>
    /// Supplies saved ISA and GS segment values as DynamicArray objects, apart from the live
    /// controls in IFrmCreate.
    /// </summary>
    public interface ISavedEnvelope
    {
        DynamicArray SavedISA { get; }
        DynamicArray SavedGS { get; }
    }

}
