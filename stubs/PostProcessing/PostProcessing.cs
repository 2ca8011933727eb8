// Stand-in for Unity's Post Processing Stack: plain holders of the depth-of-field settings; nothing renders here.
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;
    }

    public class PostProcessingProfile
    {
        public DepthOfFieldModel depthOfField = new DepthOfFieldModel();
    }

    public class DepthOfFieldModel
    {
        public bool enabled;
        /// <summary>
        /// Starts zeroed here, kernel Small; the package's model starts from its default settings.
        /// </summary>
        public Settings settings;

        public enum KernelSize
        {
            Small,
            Medium,
            Large,
            VeryLarge
        }

        public struct Settings
        {
            public float focusDistance;
            public float aperture;
            public float focalLength;
            public bool useCameraFov;
            public KernelSize kernelSize;
        }
    }
}
