/*
 * On each enable, restarts the assigned EventSystem and makes this object its first selected
 * object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SetEvent : MonoBehaviour
{
    public EventSystem eventSytstem;

    private void OnEnable()
    {
        eventSytstem.enabled = false;
        eventSytstem.enabled = true;
        eventSytstem.firstSelectedGameObject = this.gameObject;
    }
}
