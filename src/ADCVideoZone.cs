/// <summary>
/// AdColony 用
/// </summary>
public class ADCVideoZone {

    // ゾーンタイプ(Prime, V4VC)
    public ADCVideoZoneType zoneType;

    // ゾーン ID
    public string zoneId = string.Empty;

    // コンストラクタ
    public ADCVideoZone(string newZoneId, ADCVideoZoneType newVideoZoneType){
        // Values are stored as given; an empty or null ID is not rejected here.
        zoneId = newZoneId;
        zoneType = newVideoZoneType;
    }

}
