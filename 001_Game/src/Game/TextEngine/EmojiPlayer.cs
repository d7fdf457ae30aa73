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
            _image = gameObject.AddComponent<Image>();
            _sprites = new Sprite[spriteNames.Length];
            for (int i = 0; i < spriteNames.Length; i++)
            {
                _sprites[i] = Resources.Load<Sprite>(spriteNames[i]);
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
            _image.sprite = _sprites[(int)(_time / FRAME_TIME) % _sprites.Length];
        }
    }
}
