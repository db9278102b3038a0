// Stand-in of the TouchScript asset's gestures, which no registry serves: the scripts only name the type.
namespace TouchScript.Gestures {

	public class TapGesture {
	}
}
