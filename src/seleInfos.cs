using System.Collections;

public class seleInfos
{
    /// <summary>
    /// The answers of choice id from Data/seleInfo, as "nextTalkID|text", in file order.
    /// </summary>
    public static ArrayList getTalkList(int id)
    {
        return talkInfos.readRows("Data/seleInfo", "seleID", "nextTalkID", id);
    }
}
