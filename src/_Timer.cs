using UnityEngine;

public class _Timer {
    /// <summary> 计时器ID(请务必赋予唯一识别ID) </summary>
    public int timerID;
    /// <summary> 用户参数 </summary>
    public int userArg;

    /// <summary> 起始偏移时间 </summary>
    public float initialOffset;
    /// <summary> 重复执行间隔时间 </summary>
    public float repeatOffset;

    /// <summary> 当前初始倒计时 </summary>
    float cur_initialOffset;
    /// <summary> 当前重复倒计时 </summary>
    float cur_repeatOffset;
    /// <summary> 首次回调是否已经执行 </summary>
    bool call_init = false;

    baseGuizi entity;

    /// <summary> 计时器
    /// <param name="id"> 计时器ID(请务必赋予唯一识别ID) </param>
    /// <param name="_entity"> 回调对象 </param>
    /// <param name="initialOffset"> 起始偏移时间 </param>
    /// <param name="repeatOffset"> 重复执行偏移时间 </param>
    /// <param name="userArg"> 用户参数 </param>
    /// </summary>
    public _Timer(int id, baseGuizi _entity, float initialOffset, float repeatOffset = 0.0f, int userArg = 0){
        timerID = id;
        entity = _entity;
        this.initialOffset = initialOffset;
        this.repeatOffset = repeatOffset;
        this.userArg = userArg;
    }

    /// <summary>
    /// Call once per frame, since it adds Time.deltaTime. It returns timerID once a one-shot timer
    /// has fired and 0 otherwise, so an ID of 0 cannot be told apart from "still running".
    /// </summary>
    public int upData(){
        if (!call_init){
            cur_initialOffset += Time.deltaTime;
            // An initialOffset of zero or less fires on the first call.
            if (cur_initialOffset >= initialOffset){
                entity.onTimer(timerID, userArg);
                call_init = true;
            }
        }
        else{
            if (repeatOffset == 0){
                return timerID;
            }
            cur_repeatOffset += Time.deltaTime;
            if (cur_repeatOffset >= repeatOffset){
                entity.onTimer(timerID, userArg);
                // Resetting to zero drops any overshoot, so repeats drift later by up to one frame
                // each.
                cur_repeatOffset = 0.0f;
            }
        }
        return 0;
    }
}
