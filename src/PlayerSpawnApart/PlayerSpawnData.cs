/*
 * Maps one main level layout ID to an enabled flag and four player spawn positions.
 */
namespace PlayerSpawnApart
{
    // One entry of SpawnData.json.
    public class PlayerSpawnData
    {
        public uint MainLevelLayoutID;
        public bool InternalEnabled;
        public Vector3 Player1Spawn;
        public Vector3 Player2Spawn;
        public Vector3 Player3Spawn;
        public Vector3 Player4Spawn;
    }
}
