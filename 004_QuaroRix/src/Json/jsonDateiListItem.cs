/*
 * Holds one jsonDateiListItem entry whose fields are all kept as strings. Any date or size carried
 * in datum or dateisize is left for the consumer to parse.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{

    [DataContract]
    public class jsonDateiListItem : jsonDataItem
    {
        private string _bez = string.Empty;
        [DataMember] public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        private string _text = string.Empty;

        /// <summary>
        /// Here datum is a string, unlike the DateTime datum of the bonus classes, and it gets no
        /// conversion on read.
        /// </summary>
        private string _datum = string.Empty;
        [DataMember] public string datum
        {
            get { return _datum; }
            set { SetProperty(ref _datum, value); }
        }

        private string _fileextenstion = string.Empty;
        [DataMember] public string fileextenstion
        {
            get { return _fileextenstion; }
            set { SetProperty(ref _fileextenstion, value); }
        }

        private string _datei = string.Empty;
        [DataMember] public string datei
        {
            get { return _datei; }
            set { SetProperty(ref _datei, value); }
        }

        private string _dateibez = string.Empty;
        [DataMember] public string dateibez
        {
            get { return _dateibez; }
            set { SetProperty(ref _dateibez, value); }
        }

        private string _dateisize = string.Empty;
        [DataMember] public string dateisize
        {
            get { return _dateisize; }
            set { SetProperty(ref _dateisize, value); }
        }
    }
}
