/*
 * Contract for image info output: a settings step, a keyword string built from the file names and
 * a DynamicArray record, and writes of an info file or an info record.
 */
namespace HIPAAUtilities.Print
{
    public interface IImageInfoProvider
    {
        void SetImageInfoSettings();

        string ImageInfoKeywords(string shortFileName, string imageFilePath, DynamicArrayNamespace.DynamicArray record);

        void WriteImageInfoFile(string shortFileName, string imageFilePath, DynamicArrayNamespace.DynamicArray record);

        void WriteImageInfoRecord(string shortFileName, string imageFilePath, DynamicArrayNamespace.DynamicArray record);
    }
}
