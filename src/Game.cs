/// <summary>
/// Plain record for one entry of the games XML, every property a string filled by GetData according
/// to child position.
/// </summary>
public class Game
{
     public string ID { get; set; }
	public string Name { get; set; }
	public string Photo { get; set;}
    public string Link { get; set; }
	public string Share { get; set;}
	public string Vote { get; set;}
	public string Created { get; set;}
	public string Time { get; set;}
}
