using UnityEngine;
using UnityEngine.UI;

namespace Game.TextEngine
{
    /// <summary>
    /// Plays an emoji on the object's Image: its sprites in turn, FRAME_TIME seconds each, looping.
    /// A sprite missing from Resources leaves its frame blank.
    /// </summary>
    public class EmojiPlayer : MonoBehaviour
    {
        public const float FRAME_TIME = 0.1f;

        public string[] spriteNames;

        private Image _image;
        private Sprite[] _sprites;
        private float _time;

        void Start()
        {
            _image = gameObject.GetComponent<Image>();
            if (_image == null)
            {
                _image = gameObject.AddComponent<Image>();
            }
            string[] names = spriteNames ?? new string[0];
            _sprites = new Sprite[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                _sprites[i] = Resources.Load<Sprite>(names[i]);
            }
            ShowFrame();
        }

        void Update()
        {
            _time += Time.deltaTime;
            ShowFrame();
        }

        private void ShowFrame()
        {
            if (_sprites.Length > 0)
            {
                _image.sprite = _sprites[(int)(_time / FRAME_TIME) % _sprites.Length];
            }
        }
    }
}
