using UnityEngine;

/// <summary>
/// 声音设置按钮状态
/// </summary>
public enum SoundSetBtnState  {
    ON,
    OFF
}
