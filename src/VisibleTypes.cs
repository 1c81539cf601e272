// The kinds of fade the FadeController can ask for. None comes first, as there is no fade unless specified.
public enum VisibleTypes {
	None,
	Upper,
	Ground,
	Lower,
	Enemy
}
