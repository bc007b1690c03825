using System;
using System.IO;

namespace EDI_Exchange.Classes.HttpMultipartParser
{
    /// <summary>
    /// Byte-buffer helpers for multipart parsing.
    /// </summary>
    public static class Misc
    {
        /// <summary>
        /// Return a Byte position of a searched Byte Sequence
        /// </summary>
        /// <param name="searchWithin">Buffer to search within</param>
        /// <param name="serachFor">Byte sequence to search for</param>
        /// <param name="startIndex">Index to start searching from (the index of searchWithin, not the absolute index)</param>
        /// <returns>Absolute position of the target start</returns>
        public static int IndexOf(byte[] searchWithin, byte[] serachFor, int startIndex)
        {
            // This code is slow and could be optimized if needed.
            // For example, you could use Boyer-Moore string search.
            
            // Move the index to the first occurance of the first byte of the search term.
            int index = Array.IndexOf(searchWithin, serachFor[0], startIndex);

            // Shortcut if the first character with in the buffer doesn't exist
            if (index == -1)
                return -1;

            // Search the rest of the buffer.
            int matchedCount = 0; // The number of bytes matched after index

            // serachFor must hold at least one byte, because serachFor[0] is read first. The
            // result is an absolute index into searchWithin. For example, searching {2,3} in
            // {1,2,3} returns 1. A match cut off by the end of the buffer returns -1.
            while (index + matchedCount < searchWithin.Length)
            {
                if (searchWithin[index + matchedCount] == serachFor[matchedCount]) // A byte sequence is matching
                {
                    matchedCount++;

                    // If all the search term is matched, return index as the index
                    if (matchedCount == serachFor.Length)
                        return index;
                }
                else // No match, start matching all over again after the index
                {
                    // Scanning for the first search byte starts again just after the current start,
                    // so starts inside the failed partial match are still tried.
                    index = Array.IndexOf(searchWithin, serachFor[0], index + 1);

                    // We need to be able to find the start of the string if the match fails!
                    if (index == -1)
                        return -1;
                    
                    matchedCount = 0;
                }
            }
            return -1; // If we didn't match an the char array, return.
        }
        
        /// <summary>
        /// Turn a stream into an array
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static byte[] ToByteArray(Stream stream)
        {
            // 32 KB copy buffer. The stream is read to its end and is not disposed here.
            byte[] array = new byte[32 * 1024];

            using (MemoryStream output = new MemoryStream())
            {
                while (true)
                {
                    int n;

                    n = stream.Read(array, 0, array.Length);
                    // Read returns 0 only at end of stream, so this works without knowing the
                    // stream length.
                    if (n <= 0)
                        break;
                    output.Write(array, 0, n);
                }
                return output.ToArray();
            }
        }
    }
}
