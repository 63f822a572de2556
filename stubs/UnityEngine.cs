// Stand-in for the Unity engine, which can't be had here: only the members that src/PinchZoom.cs and
// src/PanCamera.cs call, and what a host needs to build the camera, set each frame's input and time,
// and resume the coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public struct Vector2 {
    public float x, y;
    public Vector2 (float x, float y){ this.x = x; this.y = y; }
    public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
    public static Vector2 operator - (Vector2 a, Vector2 b){ return new Vector2(a.x - b.x, a.y - b.y); }
}

public struct Vector3 {
    public float x, y, z;
    public Vector3 (float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
    public static Vector3 Lerp (Vector3 a, Vector3 b, float t){
        return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
    }
}

public static class Mathf {
    public static float Clamp (float value, float min, float max){ return value < min ? min : value > max ? max : value; }
    public static float Lerp (float a, float b, float t){ return a + (b - a) * Clamp(t, 0f, 1f); }
}

// Set by the host before each frame.
public static class Time {
    public static float time;
}

public static class Debug {
    public static void Log (object message){ Console.WriteLine(message); }
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch {
    public Vector2 position, deltaPosition;
    public TouchPhase phase;
    public int tapCount;
}

// The device's input for the current frame, set by the host before it runs the frame.
public static class Input {
    public static Vector3 mousePosition;
    public static bool[] mouseButtonsDown = new bool[3];
    public static Touch[] touches = new Touch[0];
    public static int touchCount { get { return touches.Length; } }
    public static bool GetMouseButtonDown (int button){ return mouseButtonsDown[button]; }
    public static Touch GetTouch (int index){ return touches[index]; }
}

public class Transform {
    public Vector3 position;
    public void Translate (float x, float y, float z){ position = new Vector3(position.x + x, position.y + y, position.z + z); }
}

public class GameObject {
    public Transform transform = new Transform();
    internal List<Component> components = new List<Component>();
    public T AddComponent<T> () where T : Component, new(){
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component {
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }
    public Camera camera { get { return gameObject.components.OfType<Camera>().FirstOrDefault(); } }
}

public class MonoBehaviour : Component {
    static List<IEnumerator> running = new List<IEnumerator>(), started = new List<IEnumerator>();

    // Runs the coroutine at once up to its first yield; from the next frame on ResumeCoroutines takes it on.
    public void StartCoroutine (IEnumerator routine){
        if (routine.MoveNext()) started.Add(routine);
    }

    // Called by the host once a frame, after Update: resumes each running coroutine once.
    public static void ResumeCoroutines (){
        running.RemoveAll(routine => !routine.MoveNext());
        running.AddRange(started);
        started.Clear();
    }
}

public class Camera : Component {
    public static Camera main;
    public float orthographicSize = 5f, fieldOfView = 60f;
    public bool isOrthoGraphic;
    public float pixelWidth = 800f, pixelHeight = 600f;

    // The screen, centred on the camera's position, is twice the orthographic size high (on a perspective
    // camera, the height that the field of view covers at the point's z distance).
    public Vector3 ScreenToWorldPoint (Vector3 point){
        float halfHeight = isOrthoGraphic ? orthographicSize : point.z * (float)Math.Tan(fieldOfView * Math.PI / 360);
        float halfWidth = halfHeight * pixelWidth / pixelHeight;
        Vector3 position = transform.position;
        return new Vector3(position.x + (point.x / pixelWidth * 2 - 1) * halfWidth,
            position.y + (point.y / pixelHeight * 2 - 1) * halfHeight, position.z + point.z);
    }
}
