/*
 * Enables depth of field on the profile of this object's PostProcessingBehaviour in Start, then
 * every frame replaces its settings with the current focusDistanceFloat and a fixed aperture,
 * focal length and kernel size.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class DepthOfFieldTest : MonoBehaviour
{
    private PostProcessingProfile profile;
    private DepthOfFieldModel depthOfField;

    public float focusDistanceFloat;
    public float apertureFloat;
    public float focalLengthFloat;

    void Start()
    {
        var behaviour = this.GetComponent<PostProcessingBehaviour>();
        profile = behaviour.profile;
        depthOfField = profile.depthOfField;

        depthOfField.enabled = true;

        // Overrides any inspector value, so the first Update uses a focus distance of 140.
        focusDistanceFloat = 140;
    }

    void Update()
    {
        BlurEffect();
    }

    public void BlurEffect()
    {
        var result = new DepthOfFieldModel.Settings {
            focusDistance = focusDistanceFloat,
            aperture = 3.0f,
            focalLength = 200,

            // Focal length in mm. Use higher values for more blur.
            // 光斑方式，中等，高
            useCameraFov = false,
            kernelSize = DepthOfFieldModel.KernelSize.Medium
        };

        depthOfField.settings = result;
    }

}
