/*
 * Asylum, the only mission type, is also the enum's default value, 0.
 */
namespace Tank2D {

	public enum MissionType { Asylum }
}
