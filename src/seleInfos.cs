using System.Collections;
using LitJson;
using UnityEngine;

public class seleInfos
{
    /// <summary>
    /// The answers of choice id from Data/seleInfo, as "nextTalkID|text", in file order.
    /// </summary>
    public static ArrayList getTalkList(int id)
    {
        ArrayList list = new ArrayList();
        TextAsset file = Resources.Load("Data/seleInfo") as TextAsset;
        JsonData json = JsonMapper.ToObject(file.text);
        for (int i = 0; i < json.Count; i++)
        {
            if (json[i]["seleID"].ToString() == id.ToString())
            {
                list.Add(json[i]["nextTalkID"].ToString() + "|" + json[i]["info"].ToString());
            }
        }
        return list;
    }
}
