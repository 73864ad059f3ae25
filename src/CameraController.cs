/*
 * Turns every direct child to the main camera's rotation each frame, so they face the same way as
 * the view.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private Transform[] childs;  // 保存子物体

    void Start()
    {
        // 获取所有子物体的Transform组件
        childs = new Transform[transform.childCount];
        // Children are cached once here, so children added later are not turned.
        for (int i = 0; i < transform.childCount; i++)
        {
            childs[i] = transform.GetChild(i);
        }
    }

    void Update()
    {
        // 设置子物体的rotation组件与相机相同
        SetEnvironment();
    }

    // 设置子物体的rotation组件与相机相同
    void SetEnvironment()
    {
        for (int i = 0; i < childs.Length; i++)
        {
            childs[i].rotation = Camera.main.transform.rotation;
        }
    }
}
