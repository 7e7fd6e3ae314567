using UnityEngine.UI;

//one row of the gameboard: tanks defeated of one enemy type and their points
[System.Serializable]
public class TankScoreInfor
{
	public Text Tank;
	public Text Score;
}
