/*
 * Holds an upload's name, integer size and status, and its data as byte arrays.
 */
using System.Collections.Generic;
namespace Jalrafen
{
    public class UploadFileInfo
    {
        public string Name { get; set; }
        public int Size { get; set; }
        public int Status { get; set; }
        public List<byte[]>  Data { get; set; }
    }
}
