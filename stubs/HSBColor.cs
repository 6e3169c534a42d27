// Stand-in for the HSBColor helper the scripts use (global namespace): hue, saturation and
// brightness, each 0..1, converted to an RGB Color.
using System;
using UnityEngine;

[Serializable]
public struct HSBColor
{
    public float h;
    public float s;
    public float b;
    public float a;

    public HSBColor(float h, float s, float b, float a)
    {
        this.h = h;
        this.s = s;
        this.b = b;
        this.a = a;
    }

    public HSBColor(float h, float s, float b) : this(h, s, b, 1f)
    {
    }

    public Color ToColor()
    {
        float hue = (h % 1f + 1f) % 1f * 6f;
        int sector = (int)hue % 6;
        float f = hue - (int)hue;
        float p = b * (1f - s);
        float q = b * (1f - s * f);
        float t = b * (1f - s * (1f - f));
        switch (sector)
        {
            case 0: return new Color(b, t, p, a);
            case 1: return new Color(q, b, p, a);
            case 2: return new Color(p, b, t, a);
            case 3: return new Color(p, q, b, a);
            case 4: return new Color(t, p, b, a);
            default: return new Color(b, p, q, a);
        }
    }
}
