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
        ArrayList list = new ArrayList();
        TextAsset file = Resources.Load("Data/talkInfo") as TextAsset;
        JsonData json = JsonMapper.ToObject(file.text);
        for (int i = 0; i < json.Count; i++)
        {
            if (json[i]["talkID"].ToString() == id.ToString())
            {
                list.Add(json[i]["speaker"].ToString() + "|" + json[i]["info"].ToString());
            }
        }
        return list;
    }
}
