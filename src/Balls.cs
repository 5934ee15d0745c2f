/*
 * Holds the catalogue of selectable balls in a static dictionary keyed by name, built by LoadBalls
 * on the first read of balls. Each Ball bundles integer tuning values, a float multiplier, a
 * price, display text, an icon texture loaded from Resources, a four-entry int array and asset
 * name strings. Callers reach entries by key, by position in the dictionary's enumeration through
 * At and KeyAt, or by id through the GetKey extension on int. Level reads gyorsulas of the active
 * ball to set how often game speed rises.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public static class Balls
{
    /// <summary>
    /// One catalogue entry. Every field is public and mutable, and lookups hand out the stored
    /// object, so a change made through a returned Ball is seen by every later reader of the shared
    /// dictionary.
    /// </summary>
    public class Ball
    {
        public int id;
        public int gyorsulas; //SPEED
        public int gyorsulas2; //FASTER
        public int oldalazas; //SPEED IN SIDE
        public int pont_tav; //SCORE_METER
        public int close_score; //CLOSE_SCORE
        public int gol_szorzo; //GOAL_MULTIPLIER
        public float pont_szorzo; // SCORE_MULTIPLIER

        public string Description;
        public int Price;
        public string Title;

        public string _mesh;
        public string _normal;
        public string _texture;
        public string _icon;

        public string select;
        public Texture2D Ikon;
        /// <summary>
        /// In every ball built by LoadBalls this array has four entries that sum to 100, for
        /// example 8 + 34 + 44 + 14 for Classic Ball.
        /// </summary>
        public int[] GolEloszlas;
        /// <summary>
        /// Copies each argument into its field. _texture, _normal and _mesh arrive as __texture,
        /// __normal and __mesh, while _icon needs this because the parameter shares the field's
        /// name.
        /// </summary>
        public Ball(int _id, int _gyorsulas, int _gyorsulas2, int _oldalazas, int _pont_tav, int _close_score, int _gol_szorzo, float _pont_szorzo, int _Price, string _Title, string _Description, Texture2D _Ikon, int[] _GolEloszlas, string __texture, string __normal, string __mesh, string _select, string _icon)
        {
            id = _id;
            gyorsulas = _gyorsulas;
            gyorsulas2 = _gyorsulas2;
            oldalazas = _oldalazas;
            pont_tav = _pont_tav;
            close_score = _close_score;
            gol_szorzo = _gol_szorzo;
            pont_szorzo = _pont_szorzo;
            Price = _Price;
            Title = _Title;
            Description = _Description;
            Ikon = _Ikon;
            GolEloszlas = _GolEloszlas;
            _texture = __texture;
            _normal = __normal;
            _mesh = __mesh;
            select = _select;
            this._icon = _icon;
        }
    }
    /// <summary>
    /// Null until the first read of balls, after which LoadBalls has filled it; a later LoadBalls
    /// call replaces it with a new dictionary.
    /// </summary>
    private static Dictionary<string, Ball> _balls;
    /// <summary>
    /// Lazy getter, so no caller has to call LoadBalls first.
    /// </summary>
    public static Dictionary<string, Ball> balls
    {
        get
        {
            if (_balls == null) LoadBalls(); 
            return _balls;
        }
    }
    /// <summary>
    /// Scans every ball in order and returns the Title of the first whose id matches, or null if
    /// none does. In the data from LoadBalls each title equals its key, so 3.GetKey() gives "Speed
    /// Ball" and 8.GetKey() gives null.
    /// </summary>
    public static string GetKey(this int id)
    {

        foreach (Ball element in balls.Values)
        {
            if (element.id == id)
                return element.Title;
        }

        return null;
    }
    /// <summary>
    /// ElementAt walks the enumeration from the start, so the cost grows with i. An i below 0, or
    /// at least the count (8 after LoadBalls), throws ArgumentOutOfRangeException.
    /// </summary>
    public static Ball At(int i)
    {
        return balls.ElementAt(i).Value;
    }
    /// <summary>
    /// Uses the same positional walk as At but returns the name, so At(i) and KeyAt(i) refer to the
    /// same entry.
    /// </summary>
    public static string KeyAt(int i)
    {
        return balls.ElementAt(i).Key;
    }
    /// <summary>
    /// Builds the dictionary from scratch. Dictionary.Add throws on a repeated key, so every name
    /// here must be distinct. Ids run from 0 to 7 in list order, and every entry uses the same mesh
    /// name.
    /// </summary>
    public static void LoadBalls()
    {

        Debug.Log("LoadBalls");
		_balls = new Dictionary<string, Ball>();
		// Arguments follow the constructor order: id, gyorsulas, gyorsulas2, oldalazas, pont_tav,
		// close_score, gol_szorzo, pont_szorzo, Price, Title, Description, icon, GolEloszlas,
		// texture, normal, mesh, select and the _icon path. Only the first two balls cost 0.
		_balls.Add("Classic Ball", new Ball(0, 5, 5, 100, 2, 5, 10, 0.1f, 0, "Classic Ball", " A basic ball with \n average attributes.", (Texture2D)Resources.Load("ikons/starter_ball", typeof(Texture2D)), new int[] { 8, 34, 44, 14 }, "ball_start_diff", "ball_start_norm", "ball_mesh9", "Basic Ball", "Assets/GUI/prepare/starter_ball.png"));
		_balls.Add("Girly Ball", new Ball(1, 5, 5, 100, 2, 5, 10, 0.1f, 0, "Girly Ball", " A basic ball with \n average attributes.", (Texture2D)Resources.Load("ikons/girl_ball", typeof(Texture2D)), new int[] { 8, 34, 44, 14 }, "ball_girl_diff", "ball_girl_norm", "ball_mesh9", "Basic Ball", "Assets/GUI/prepare/girl_ball.png"));
		_balls.Add("Old School", new Ball(2, 8, 8, 80, 1, 4, 8, 0.1f, 3000, "Old School", " Slower gameplay,\n longer matches.", (Texture2D)Resources.Load("ikons/slow_ball", typeof(Texture2D)), new int[] { 10, 40, 40, 10 }, "ball_slow_diff", "ball_slow_norm", "ball_mesh9", "Slower gameplay", "Assets/GUI/prepare/slow_ball.png"));
		_balls.Add("Speed Ball", new Ball(3, 3, 3, 105, 4, 10, 10, 0.2f, 5000, "Speed Ball", " Quick increase of speed,\n more points.", (Texture2D)Resources.Load("ikons/fast_ball", typeof(Texture2D)), new int[] { 10, 30, 45, 15 }, "ball_fast_diff", "ball_fast_norm", "ball_mesh9", "Faster gameplay", "Assets/GUI/prepare/fast_ball.png"));
		_balls.Add("Goal Scorer", new Ball(4, 5, 5, 90, 2, 5, 8, 0.1f, 20000, "Goal Scorer", " More scoring possibilities,\n less points.", (Texture2D)Resources.Load("ikons/goal_ball", typeof(Texture2D)), new int[] { 30, 35, 25, 10 }, "ball_goal_diff", "ball_goal_norm", "ball_mesh9", "More Goals!", "Assets/GUI/prepare/goal_ball.png"));
		_balls.Add("Farm Ball", new Ball(5, 4, 4, 100, 4, 5, 20, 0.3f, 60000, "Farm Ball", " More points and coins, \n but fewer goals.", (Texture2D)Resources.Load("ikons/farm_ball", typeof(Texture2D)), new int[] { 5, 30, 45, 20 }, "ball_farm_diff", "ball_farm_norm", "ball_mesh9", "More points \n and coins", "Assets/GUI/prepare/farm_ball.png"));
		_balls.Add("1DER Ball", new Ball(6, 1, 5, 110, 4, 10, 12, 0.2f, 100000, "1DER Ball", " More intense gameplay feeling,\n goals and points.", (Texture2D)Resources.Load("ikons/1der_ball", typeof(Texture2D)), new int[] { 15, 40, 27, 18 }, "ball_1der_diff", "ball_1der_norm", "ball_mesh9", "Intense gameplay", "Assets/GUI/prepare/wonder_ball.png"));
		_balls.Add("Balltimate", new Ball(7, 3, 8, 110, 4, 15, 15, 0.3f, 150000, "Balltimate", " Longer gameplay, and \n more goals and points.", (Texture2D)Resources.Load("ikons/ultimate_ball", typeof(Texture2D)), new int[] { 30, 25, 30, 15 }, "ball_ultimate_diff", "ball_ultimate_norm", "ball_mesh9", "Longer games, \n more scores", "Assets/GUI/prepare/ultimate_ball.png"));
	}
}
