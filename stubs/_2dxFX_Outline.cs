// Stand-in for the 2DxFX outline effect (_2dxFX_Outline), a shader effect from the Asset Store
// that is not rebuilt: a Behaviour whose enabled flag says whether the outline shows.
using UnityEngine;

public class _2dxFX_Outline : Behaviour { }
