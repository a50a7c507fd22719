/*
 * A concrete jsonDataItem that adds no members of its own.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{    
    [DataContract]
    public class jsonDataList : jsonDataItem
    {
        public jsonDataList() 
        {

        }
    }
}
