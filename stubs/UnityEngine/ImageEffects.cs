// Stand-in for the Unity engine's standard image effects: the three that RemoveCameraEffects names, as empty behaviours.
using UnityEngine;

public class GlowEffect : MonoBehaviour
{
}

public class AntialiasingAsPostEffect : MonoBehaviour
{
}

public class DepthOfField34 : MonoBehaviour
{
}
