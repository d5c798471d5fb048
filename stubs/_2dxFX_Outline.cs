// Stand-in for the 2DxFX shader pack's outline effect, not the effect: a plain component whose only
// used member is the inherited `enabled`.
using UnityEngine;

public class _2dxFX_Outline : MonoBehaviour { }
