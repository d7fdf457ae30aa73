/*
 * Gives an Image a copy of a template material with a fill colour and percentage set as shader
 * properties. Copies are cached in a static pool shared by all instances, so every effect with the
 * same settings uses one material.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace Game.UI
{
    [ExecuteInEditMode]
    public class ImageSolidFillEffect : UIBehaviour {

        [SerializeField]
        public Material material;
        [SerializeField]
        public string mode;

        [SerializeField]
        public Color color;
        [SerializeField]
        public float percentage;

        private static Dictionary<string, Material> _materialPool=new Dictionary<string,Material>(); 
        /// <summary>
        /// Replaces the material only while the image still uses Unity's default UI material;
        /// SetEffect replaces it unconditionally.
        /// </summary>
        protected void Awake() {
            Image image = this.GetComponent<Image>();
            if (image.material.name == "Default UI Material") {
                image.material = GetMaterial();
            }
        }

        public void SetEffect(){
            Image image = this.GetComponent<Image>();
            image.material = GetMaterial();
        }

        Material GetMaterial(){
            // Only the key uses mode; the material itself gets just percentage and colour.
            string key = string.Format("{0}_{1}_{2}", mode, percentage.ToString(), color.ToString());
            if (!_materialPool.ContainsKey (key)) {
                Material mat = Object.Instantiate(material);
                mat.SetFloat ("_percentage", percentage);
                mat.SetColor ("_solidFillColor", color);
                _materialPool [key] = mat;
            }
            return _materialPool [key];
        }
    }
}
