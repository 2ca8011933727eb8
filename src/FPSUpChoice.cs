using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class FPSUpChoice : MonoBehaviour
{
    private void Start()
    {
        // Runs once, two seconds after Start, so the slow-frame count can rise by one at most.
        Invoke("IsStandFPS",2f);
    }

    void Update()
    {
    }
    /// <summary>
    /// 固定刷新60帧
    /// </summary>
    private void LateUpdate()
    {
        // Frames are counted before the resolution check. The cap applies only when both sides
        // exceed 720x1280: 1080x1920 becomes 720x1280 fullscreen at 60 Hz, but 1440x1000 is left
        // as it is.
        FPSUpdate();
        int currentWidth=Screen.width;
        int currentHeight=Screen.height;
        int w = 720, h = 1280;
        if (currentWidth > w && currentHeight > h)
            Screen.SetResolution(w, h, true, 60);
    }    
    #region  得到设备刷新频率
    /// <summary>
    /// 刷新的间隔
    /// </summary>
    private float f_UpdateInterval = 0.5f;
    /// <summary>
    /// 上次间隔的时间
    /// </summary>
    private float f_LastInterval;
    /// <summary>
    /// 这个时间段的帧数
    /// </summary>
    private int i_Frames;
    /// <summary>
    /// 当前的FPS
    /// </summary>
    private float f_Fps;
    /// <summary>
    /// 统计当前动态loge的FPS
    /// </summary>
    private int FpsNum;
    /// <summary>
    /// 保存一定时间段的FPS
    /// </summary>
    private float[] fpsArray= new float[fpsArrayLen];
    /// <summary>
    /// 保存的FPS的长度
    /// </summary>
    private const int fpsArrayLen=8;
    /// <summary>
    /// 当前保存的FPS的下标
    /// </summary>
    private int fpsIndex=0;
    /// <summary>
    /// 是否开启了统计
    /// </summary>
    private bool isFpsNum=false;
    /// <summary>
    /// 标准帧数
    /// </summary>
    private const int standardFPS=26;

    private void FPSUpdate()
    {
        i_Frames++;
        if (Time.realtimeSinceStartup > f_LastInterval + f_UpdateInterval)
        {
            // Unscaled real time is used, so time scale does not affect the rate. For example, 30
            // frames over 0.52 s gives about 57.7.
            f_Fps = i_Frames / (Time.realtimeSinceStartup - f_LastInterval);
            i_Frames = 0;
            f_LastInterval = Time.realtimeSinceStartup;
            fpsArray[fpsIndex]=f_Fps;
            // The index wraps over the eight slots.
            fpsIndex=++fpsIndex%fpsArrayLen;
        }
    }
    private void IsStandFPS()
    {
        float f=0;
        int filled=0;
        for (int i = 0; i < fpsArray.Length; i++)
        {
            f+= fpsArray[i];
            if (fpsArray[i] > 0) filled++;
        }
        // Divides by the slots written so far; the others still hold 0.
        float a= f/ filled;
        // 如果平均帧数小于26帧，那么计数加一
        if (a < standardFPS)
        {
            FpsNum++;
        }
    }
    #endregion
}
