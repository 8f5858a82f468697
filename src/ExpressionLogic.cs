using UnityEngine;

/// <summary>
/// The face of a hero model: the face mesh shows the plain face after a reset.
/// </summary>
public class ExpressionLogic : MonoBehaviour
{
    public SkinnedMeshRenderer Face;
    public Texture NormalFace;

    public void MadeAFaceReset()
    {
        Face.material.mainTexture = NormalFace;
    }
}
