/*
 * Contract for naming and placing image output: setters for format and output folder, a
 * page-per-claim flag, and file name generation from a string or a DynamicArray record.
 */
using DynamicArrayNamespace;

namespace HIPAAUtilities.Print
{
    public interface IImagePathProvider
    {
        string Path { get;  }
        string ShortFileName { get; }
        string ShortImageFileName { get; }

        void SetImageFormat(string imageFormat);
        bool SetOutputFolder();

        bool GetPageForEachClaimValue();

        void GenerateImageFileName(string strFileName = "");
        void GenerateImageFileName(DynamicArray record);
    }
}
