/// <summary>
/// Static values shared by every script and scene for the app's lifetime. Nothing here is saved.
/// </summary>
public class Stt  {
	/// <summary>
	/// PlayerControl.actionShoot reads this: 1 and 4 fire repeatedly, 2 and 3 fire once per touch.
	/// </summary>
	public static int category_gun = 1;//thuong, ken, tuabo,buinhin
	public static int damage = 1;// sat thuong
	public static float scalefont = 0.08f;

	/// <summary>
	/// Also decides which columns and shooters PlayerControl enables.
	/// </summary>
	public static int level = 3; //{level=1 : gun 1,2
						        //level=2 : gun 1,2,3}
								//level=3 : gun 1,2,3,4}
	public static int opp_max_win = 100; //tổng số opp phải kill để qua mà

		
	public static bool lifearmor; // de kiem tra luc li mang bi mat ap bi boss an mat ap (false), con khong thi bi giam so lan tru mang (true)

	// status of player
	public static int bombHuong;


	///status game
	public static bool pausegame;
	public static bool bdongbang;

	//game run
	public static bool bgamerun;

	//current coin

	public static int currentCoin ;

	//Opponent Array
	////tong so quai xuat hien================================================================
	public static int opp_number;

	//quai theo duong ngang
	public static int line1_opps; //line 1
	public static int line2_opps; //line 2
	public static int line3_opps; //line 3
	public static int line4_opps; //line 4


	///background 
	public static bool bgtilemove;

	//level 1
	public static int l1;
	public static int l2;
	public static int l3;

	//level 2
	public static int m1;
	public static int m2;
	public static int m3;

	//level 3
	public static int x1;
	public static int x2;
	public static int x3;
	/// <summary>
	/// Index into PlayerControl.lstPlayerSelect.
	/// </summary>
	public static int selectObject;
}
