// Stand-in for fastJSON: hands on to Newtonsoft.Json, writing type names as fastJSON does,
// so a message read back is its own class again.
using Newtonsoft.Json;

namespace fastJSON
{
    public class JSON
    {
        private static readonly JSON _instance = new JSON();

        private readonly JsonSerializerSettings _settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Objects,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        };

        public static JSON Instance
        {
            get { return _instance; }
        }

        public string ToJSON(object obj)
        {
            return JsonConvert.SerializeObject(obj, _settings);
        }

        public object ToObject(string json)
        {
            return JsonConvert.DeserializeObject(json, _settings);
        }

        public T ToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, _settings);
        }
    }
}
