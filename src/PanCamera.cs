using UnityEngine;

// Pan in the view with one finger on mobile
[System.Serializable]
public class PanCamera : MonoBehaviour {

    /// <summary>
    /// Shared by every PanCamera instance; PinchZoom overwrites it each frame from the orthographic
    /// size, so the 0.7 default only holds until then.
    /// </summary>
    public static float speed = 0.7f;
    public float widthMin;
    public float widthMax;
    public float heightMin;
    public float heightMax;

    public virtual void Update (){
        if ( Input.touchCount > 0 ){
            if ( Input.GetTouch (0).phase == TouchPhase.Moved ){
                Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
                // Moving opposite to the finger drags the scene along with it; the delta is already
                // this frame's movement, so the pan follows the drag at any frame rate.
                transform.Translate( -touchDeltaPosition.x * speed, -touchDeltaPosition.y * speed, 0);
                // Clamping x and y separately keeps the camera inside the rectangle set by the
                // width and height bounds.
                float xpos = Mathf.Clamp (this.transform.position.x , widthMin , widthMax);
                this.transform.position = new Vector3(xpos, this.transform.position.y , this.transform.position.z);
                float ypos = Mathf.Clamp (this.transform.position.y , heightMin , heightMax);
                this.transform.position = new Vector3(this.transform.position.x, ypos , this.transform.position.z);
            }
        }
    }
}
