using System.Collections;
using LitJson;
using UnityEngine;

public class talkInfos
{
    /// <summary>
    /// The lines of talk id from Data/talkInfo, as "speaker|text", in file order.
    /// </summary>
    public static ArrayList getTalkList(int id)
    {
        return readRows("Data/talkInfo", "talkID", "speaker", id);
    }

    /// <summary>
    /// The rows of a data file whose idKey is id, as "head|info", in file order.
    /// </summary>
    public static ArrayList readRows(string path, string idKey, string headKey, int id)
    {
        ArrayList list = new ArrayList();
        TextAsset file = Resources.Load(path) as TextAsset;
        JsonData json = JsonMapper.ToObject(file.text);
        for (int i = 0; i < json.Count; i++)
        {
            if (json[i][idKey].ToString() == id.ToString())
            {
                list.Add(json[i][headKey].ToString() + "|" + json[i]["info"].ToString());
            }
        }
        return list;
    }
}
