// Stand-ins for NodeCanvas and the Standard Assets image effects: scripts whose only use here is
// being there and `enabled`.
using UnityEngine;

namespace NodeCanvas.Framework {
	public class Blackboard : MonoBehaviour { }
}

namespace UnityStandardAssets.ImageEffects {
	public class BlurOptimized : MonoBehaviour { }
	public class ColorCorrectionCurves : MonoBehaviour { }
	public class VignetteAndChromaticAberration : MonoBehaviour { }
}
