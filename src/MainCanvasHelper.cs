/*
 * Exposes the main canvas and UI objects assigned on the component through a static Instance. That
 * Instance is overwritten by whichever component last runs Init.
 */
using FensaBex;
using UnityEngine;
using UnityEngine.UI;

public class MainCanvasHelper : MonoBehaviour {
    public static MainCanvasHelper Instance { get; private set; }
    public Canvas MainCanvas;
    public GameObject UIRoot;
    public GameObject UIMark;

    private void Awake() {
        Init();
    }

    public void Init() {
        Instance = this;
    }

    public void SetMarkHide() {
    }

    public void SetMarkDisplay() {
    }
}
