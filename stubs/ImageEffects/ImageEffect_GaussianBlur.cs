// Stand-in for the Gaussian blur camera effect, a renderer part: it holds the blur size; nothing renders here.
using UnityEngine;

public class ImageEffect_GaussianBlur : MonoBehaviour
{
    public float BlurSize;
}
