/*
 * Reads a whole file as UTF-8 text. ReadAll() uses the name given to the constructor, so after the
 * parameterless constructor only ReadAll(string) applies, and that overload ignores any stored
 * name.
 */
using System.Text;
using System.IO;
namespace CYSAREX.GenCode.CenterControl.IO
{    
    public class ClassReader
    {
        private StreamReader sr;
        private string filename;
        private System.Text.Encoding cwencoding = System.Text.Encoding.UTF8;

        public ClassReader()
        {
        }
        public ClassReader(string filename)
        {         
            cwencoding = System.Text.Encoding.UTF8;
            this.filename = filename;
        }
        public string ReadAll()
        {
            // Both streams are disposed before the method returns, even when reading fails.
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            using (sr = new StreamReader(fs, System.Text.Encoding.UTF8))

                return sr.ReadToEnd();
        }
        public string ReadAll(string filename)
        {
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            using (sr = new StreamReader(fs, System.Text.Encoding.UTF8))
                return sr.ReadToEnd();
        }


    }
}
