using System.Data;

namespace ReflectionStudio.Core.Database
{
    /// <summary>
    /// The data set of the INTEX texts
    /// </summary>
    public partial class INTEXSETTXT : DataSet
    {
        public INTEXSETTXT()
        {
            this.DataSetName = "INTEXSETTXT";
        }
    }
}
