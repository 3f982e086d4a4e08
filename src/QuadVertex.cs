/*
 * Sets the vertex colors of a quad mesh and animates color or alpha changes over time. Awake takes
 * the mesh and sizes the color array; UpdateColor writes currentColor to all four entries and
 * pushes them to the mesh. TweenColor and TweenAlpha set endpoints that Update lerps between each
 * frame until progress reaches 1.
 */
using UnityEngine;


public class QuadVertex : MonoBehaviour {
    public Color currentColor = Color.white;
    private Mesh msh;
    public Front front;

    public bool isApply = false;

    /// <summary>
    /// Static, so every instance shares one buffer and each Awake replaces it; the mesh needs at
    /// least four vertices for indices 0–3.
    /// </summary>
    public static Color[] colors;

    [System.Serializable]
    public class Front {
        public Color uppearLeft = Color.white;
        public Color uppearRight = Color.white;
        public Color downLeft = Color.white;
        public Color downRight = Color.white;    
    }

    private Color fromColor;
    private Color toColor;
    private bool isTweenColor = false;
    private float timer_TweenColor = 0.0f;
    private float TweenColorDuration = 1.0f;

    void Awake() {
        msh = GetComponent<MeshFilter>().mesh;
        colors = new Color[msh.vertices.Length];
        UpdateColor();
    }

    public void DoApply()
    {
         colors[0] = front.downRight;
        colors[1] = front.downLeft;
        colors[2] = front.uppearRight;
        colors[3] = front.uppearLeft;
        
        // Mesh.colors must be reassigned, because changing the array alone does not update the
        // mesh.
        msh.colors = colors;
    }

    public void ChangeColor(Color col)
    {
        // Stops any running tween so Update cannot overwrite this color on the next frame.
        isTweenColor = false;
        currentColor = col;
        UpdateColor();
    }

    public void TweenColor(Color p_fromColor,Color p_toColor,float duration)
    {
        fromColor = p_fromColor;
        toColor = p_toColor;
        timer_TweenColor = 0;
        TweenColorDuration = duration;
        isTweenColor = true;
    }
    public void TweenAlpha(float fromAlpha, float toAlpha, float duration)
    {
        // Only alpha changes; RGB stays at currentColor, so 0 to 1 fades in.
        fromColor = new Color(currentColor.r, currentColor.g, currentColor.b, fromAlpha);
        toColor = new Color(currentColor.r, currentColor.g, currentColor.b, toAlpha);
        timer_TweenColor = 0;
        TweenColorDuration = duration;
        isTweenColor = true;
    }
    public void TweenColorFinished()
    {
        currentColor = toColor;
        UpdateColor();
    }
    private void UpdateColor() {
        colors[2] = currentColor;
        colors[0] = currentColor;
        colors[1] = currentColor;
        colors[3] = currentColor;
        msh.colors = colors;
    }


    void Update() {
        if (isTweenColor)
        {
            // With a duration of 2 at 60 fps, progress rises about 0.0083 per frame and reaches 1
            // after roughly 2 seconds.
            timer_TweenColor += Time.deltaTime / TweenColorDuration;
            currentColor = Color.Lerp(fromColor,toColor,timer_TweenColor);
            UpdateColor();
            if (timer_TweenColor >= 1)
            {
                TweenColorFinished();
                isTweenColor = false;
            }
        }
    }
}
