/*
 * Moves the object by the mouse's per-frame movement while it is dragged. OnBeginDrag starts
 * PosUpdate, which records the mouse each frame and, from the second frame, stores the movement in
 * offset; OnDrag subtracts that offset. The one-frame delay keeps the position left over from an
 * earlier drag from causing a jump.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

public class MouseDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

    private bool _isDrag;
    private bool _isMouseDown;
    private Vector3 offset;
    private Vector3 lastMousePosition;

    public void OnBeginDrag ( PointerEventData eventData ) {
        // Started by name so that the string-based StopCoroutine in OnEndDrag can stop it.
        StartCoroutine ( "PosUpdate" );
        //这里是为了脱离 点击bug
        _isDrag = true;
        StartCoroutine ( OpenIsMouseDown () );
    }

    private IEnumerator PosUpdate () {
        while ( true ) {
            if ( _isDrag ) {
                //保证是在拖拽状态中
                //这里是为了修改误差修改 offset（true时 算法偏移量）
                //这个鼠标按下的问题是为了不让偏移到 某个 物体中心坐标
                if ( _isMouseDown ) {
                    //误差
                    offset = lastMousePosition - Input.mousePosition;
                }

                // Updated every frame of the drag, so offset is always a single frame's movement.
                lastMousePosition = Input.mousePosition;
            }

            yield return null;
        }
    }

    //这个携程 是为了 过1帧修改鼠标点击位置
    private IEnumerator OpenIsMouseDown () {
        yield return 0;
        _isMouseDown = true;
    }

    /// <summary>
    /// Example: the mouse moves from x 100 to 110, offset becomes -10 and the object moves +10 with
    /// the pointer.
    /// </summary>
    public void OnDrag ( PointerEventData eventData ) {
        //减去误差
        transform.position -= offset;
    }

    public void OnEndDrag ( PointerEventData eventData ) {
        _isDrag = false;
        _isMouseDown = false;
        // Clearing both flags means the next drag again skips its first frame.
        StopCoroutine ( "PosUpdate" );
    }
}
