// Stand-in for the ADOX COM library's Catalog: Create only makes the empty database file that the
// connection string's Data Source names; no Jet engine stands behind it.
using System.IO;

namespace ADOX
{
    public class Catalog
    {
        public object Create(string connectString)
        {
            foreach (string part in connectString.Split(';'))
            {
                string[] pair = part.Split(new char[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim() == "Data Source")
                {
                    File.Create(pair[1].Trim()).Close();
                }
            }
            return null;
        }
    }
}
