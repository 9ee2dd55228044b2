/*
 * Shared reference hub that other scripts use to reach one another; the sound manager is looked up
 * at Start.
 */
using UnityEngine;

public class Componentes : MonoBehaviour {

	public HUD hud;
	public PHP php;
	public GameManager gameManager;
	public Database database;
	public Idioma idioma;
    public SoundManager soundManager;

    private void Start() {
        soundManager = FindObjectOfType<SoundManager>();
    }
}
