using UnityEngine;
using DG.Tweening;

public class VodBtnAni : MonoBehaviour {

	// Use this for initialization
	void Start () {
        PlayScaleAni();
	}
    //播放缩放动画
    private void PlayScaleAni()
    {
        transform.DOScale(Vector3.one * 0.55f, 1).SetLoops(-1);
    }
	// Update is called once per frame
	void Update () {
		
	}
}
