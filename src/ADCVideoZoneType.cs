/// <summary>
/// AdColony のゾーンタイプ (ADCVideoZone.zoneType): Prime, V4VC.
/// </summary>
public enum ADCVideoZoneType {
	Prime,
	V4VC
}
