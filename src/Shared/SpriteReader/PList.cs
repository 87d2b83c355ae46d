using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace SpriteReader
{
    /// <summary>
    /// An Apple plist XML file read into nested dictionaries: dict becomes PList, string a string,
    /// true/false a bool, integer a long, real a double and array a List of values.
    /// </summary>
    public class PList : Dictionary<string, object>
    {
        /// <summary>
        /// Reads the file from the game's data assets, the same place as Levels.txt.
        /// </summary>
        public void Load(string fileName)
        {
            Clear();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            XDocument document;
            using (Stream stream = Shared.Activity1._instance.Assets.Open(fileName))
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                document = XDocument.Load(reader);
            }
            ReadDict(this, document.Root.Element("dict"));
        }

        /// <summary>
        /// A dict's children alternate: a key element, then its value element.
        /// </summary>
        private static void ReadDict(PList target, XElement dict)
        {
            string key = null;
            foreach (XElement element in dict.Elements())
            {
                if (element.Name.LocalName == "key")
                    key = element.Value;
                else
                    target[key] = ReadValue(element);
            }
        }

        private static object ReadValue(XElement element)
        {
            switch (element.Name.LocalName)
            {
                case "dict":
                    PList dict = new PList();
                    ReadDict(dict, element);
                    return dict;
                case "array":
                    List<object> list = new List<object>();
                    foreach (XElement item in element.Elements())
                        list.Add(ReadValue(item));
                    return list;
                case "true":
                    return true;
                case "false":
                    return false;
                case "integer":
                    return long.Parse(element.Value, CultureInfo.InvariantCulture);
                case "real":
                    return double.Parse(element.Value, CultureInfo.InvariantCulture);
                default:
                    return element.Value;
            }
        }
    }
}
