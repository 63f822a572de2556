// Plays the engine's part for the camera scripts: builds the scene's camera, then reads standard input
// one line a frame and prints the camera after each frame. README.md gives the input format.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scene scene = new Scene(args);
for (string line; (line = Console.ReadLine()) != null; )
    Console.WriteLine(scene.Frame(line));

public class Scene {
    public Camera camera;
    PinchZoom zoom;
    PanCamera pan;
    int frame;

    // Arguments: "perspective" makes the camera perspective; a number sets its starting orthographic size.
    public Scene (string[] args){
        GameObject cameraObject = new GameObject();
        cameraObject.transform.position = new Vector3(0, 0, -10);
        camera = Camera.main = cameraObject.AddComponent<Camera>();
        camera.isOrthoGraphic = !args.Contains("perspective");
        camera.orthographicSize = 15;
        foreach (string arg in args)
            if (float.TryParse(arg, out float size)) camera.orthographicSize = size;
        zoom = cameraObject.AddComponent<PinchZoom>();
        pan = cameraObject.AddComponent<PanCamera>();
        pan.widthMin = -20; pan.widthMax = 20; pan.heightMin = -10; pan.heightMax = 10;
    }

    // One frame, 1/30 s after the last: sets the input and time, runs both scripts' Update and resumes the coroutines.
    public string Frame (string line){
        List<Touch> touches = new List<Touch>();
        Input.mouseButtonsDown[2] = false;
        foreach (string token in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)){
            string[] parts = token.Split(':');
            float[] v = parts[1].Split(',').Select(float.Parse).ToArray();
            if (parts[0] == "mouse" || parts[0] == "click"){
                Input.mousePosition = new Vector3(v[0], v[1], 0);
                Input.mouseButtonsDown[2] = parts[0] == "click";
            }
            else touches.Add(new Touch { phase = Enum.Parse<TouchPhase>(parts[0], true),
                position = new Vector2(v[0], v[1]), deltaPosition = new Vector2(v[2], v[3]), tapCount = (int)v[4] });
        }
        Input.touches = touches.ToArray();
        if (touches.Count > 0) Input.mousePosition = new Vector3(touches[0].position.x, touches[0].position.y, 0);
        frame++;
        Time.time = frame / 30f;
        zoom.Update();
        pan.Update();
        MonoBehaviour.ResumeCoroutines();
        Vector3 p = camera.transform.position;
        return $"{frame} size {camera.orthographicSize:0.##} fov {camera.fieldOfView:0.##} position ({p.x:0.##}, {p.y:0.##}, {p.z:0.##}) speed {PanCamera.speed}";
    }
}
