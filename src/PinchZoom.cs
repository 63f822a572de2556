using UnityEngine;
using System.Collections;

// Used to zoom in and out of the scene
// Works on both Desktop and Mobile
[System.Serializable]
public class PinchZoom : MonoBehaviour {

    private float perspectiveZoomSpeed = 0.5f;
    private float orthoZoomSpeed = 0.5f;
    private float minDist = 8f;
	private float maxDist = 15f;
	private bool zoomedIn;
	
	// Update is called once per frame
    public virtual void Update() {
    	
       	// At exactly 22 neither branch runs, so the previous speed is kept.
       	if (camera.orthographicSize > 22){
       		PanCamera.speed = 1.5f;
       	} 
       	if ( camera.orthographicSize < 22){
       		PanCamera.speed = 0.8f;
       	}
	
		// Double Tap to zoom in -- Middle Mouse is scroll press on keyboard
		// Desktop
	    if (Input.GetMouseButtonDown(2)){
	        // A new coroutine starts on every click, even while an earlier zoom is still
	        // animating, so two can run at once.
	        StartCoroutine(CameraZoom());
	    }
	    
	    // Mobile
	    for ( int i = 0; i < Input.touchCount; i++ ){
	    	// Only touches that begin this frame with a tap count of 2 trigger the zoom, so a held
	    	// finger does not repeat it.
	    	if (Input.GetTouch(i).phase == TouchPhase.Began){
	    		if (Input.GetTouch(i).tapCount == 2){
	    			StartCoroutine(CameraZoom());
	    		}
	    	}
	    }
	     
        // If there are two touches on the device...
        if (Input.touchCount == 2)
        {
            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);
  
            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
  
            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            // The previous and current distances between the two fingers give the pinch; spreading
            // the fingers makes deltaMagnitudeDiff negative and shrinks the size, zooming in.
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
  
            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
  
            // If the camera is orthographic...
            if (camera.isOrthoGraphic) {
                // ... change the orthographic size based on the change in distance between the touches.
                camera.orthographicSize = camera.orthographicSize + deltaMagnitudeDiff * orthoZoomSpeed;
 
                // Keep the orthographic size between the minimum and maximum distance.
                camera.orthographicSize = Mathf.Clamp(camera.orthographicSize, minDist, maxDist);
            }
            else {
                // Otherwise change the field of view based on the change in distance between the touches.
                camera.fieldOfView = camera.fieldOfView + deltaMagnitudeDiff * perspectiveZoomSpeed;
 
                // Clamp the field of view to make sure it's between 20 and 67.5.
                camera.fieldOfView = Mathf.Clamp(camera.fieldOfView, 20.0f, 67.5f);
            }
        }
	}
	
	// Zoom in or out without the pinch zoom
	public virtual IEnumerator CameraZoom (){
    Debug.Log("HERE");
    float startDistance = camera.orthographicSize;
    float target = 0;
    float start = Time.time;
    float length = 0.1f;
    
    Vector3 startPosition = transform.position;
    // Taken from the mouse position, which on touch devices follows the touch, so the camera
    // glides toward the pointer.
    Vector3 endPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    
    if (zoomedIn)
        target = maxDist;
    else
        target = minDist;
    // The state flips before the animation runs, so the next call zooms the other way.
    zoomedIn = !zoomedIn;
    
    while(Time.time < start + length) {
        float delta = (Time.time - start) / length;
        camera.orthographicSize = Mathf.Lerp(startDistance, target, delta);
        transform.position = Vector3.Lerp(startPosition, endPosition, delta);
        yield return null;
    }
    
    // The loop can end up to a frame short of delta 1, so the final values are set exactly.
    camera.orthographicSize = target;
    transform.position = endPosition;
}
}
