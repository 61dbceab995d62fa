/*
 * Wraps one UI GameObject and exposes its common widget components through lazily cached getters.
 * Each component getter looks the component up on first use and keeps it. The value-style
 * properties built on them return an empty string, null or 0, and ignore writes, when the
 * component is missing, so callers need not test for it. Destroy releases the object, and
 * ActiveObj toggles the object or a named child.
 */
using UnityEngine;


namespace Client.UIScript
{
    public class UIItem
    {
        protected GameObject _gameObject;
        private Transform _root;
        public Transform root { get { return _root; } }

        public GameObject Content { get { return _gameObject; } }

        public UIItem( GameObject gameObject )
        {
            _gameObject = gameObject;
            _root = gameObject.transform;
        }
        /// <summary>
        /// GameObject.Destroy takes effect at the end of the frame. After the field is cleared,
        /// getters whose component is not yet cached have no object to search, while root still
        /// holds the old transform.
        /// </summary>
        public virtual void Destroy()
        {
            GameObject.Destroy( _gameObject );
            _gameObject = null;
        }

        private UILabel _label;
        public UILabel label
        {
            get
            {
                // The cache fills only while the field tests null, so a missing label is searched
                // for again on every access. GetComponentInChildren checks this object and its
                // active children, while the other getters look only at this object.
                if (_label == null)
                {
                    _label = _gameObject.GetComponentInChildren<UILabel>();
                }
                return _label;
            }
        }
        public string text
        {
            get
            {
                if ( label != null )
                {
                    return label.text;
                }
                return string.Empty;
            }
            set
            {
                if ( label != null )
                {
                    label.text = value;
                }
            }
        }

        private UISprite _sprite;

        public UISprite sprite
        {
            get
            {
                if ( _sprite == null )
                {
                    _sprite = _gameObject.GetComponent<UISprite>();
                }
                return _sprite;
            }
        }
        public string spriteName
        {
            get
            {
                if ( sprite != null )
                {
                    return sprite.spriteName;
                }
                return string.Empty;
            }
            set
            {
                if ( sprite != null )
                {
                    sprite.spriteName = value;
                }
            }
        }


        private UITexture _texture;
        public UITexture texture
        {
            get
            {
                if ( _texture == null )
                {
                    _texture = _gameObject.GetComponent<UITexture>();
                }
                return _texture;
            }
            // Assigning replaces the cached component; assigning null makes the next read look it
            // up again.
            set { _texture = value; }
        }
        public Texture mainTexture
        {
            get
            {
                if ( texture != null )
                {
                    return texture.mainTexture;
                }
                return null;
            }
            set
            {
                if ( texture != null )
                {
                    texture.mainTexture = value;
                }
            }
        }

        private UISlider _slider;
        public UISlider slider
        {
            get
            {
                if ( _slider == null )
                {
                    _slider = _gameObject.GetComponent<UISlider>();
                }
                return _slider;
            }
        }
        public float value
        {
            get
            {
                if ( slider == null )
                {
                    return 0;
                }
                return slider.value;
            }
            set
            {
                if ( slider != null )
                {
                    slider.value = value;
                }
            }
        }

        private UIInput _input;
        public UIInput Input
        {
            get
            {
                if ( _input == null )
                {
                    _input = _gameObject.GetComponent<UIInput>();
                }
                return _input;
            }

        }

        public string InputValue
        {
            get
            {
                if ( Input == null )
                {
                    return string.Empty;
                }
                return Input.value;
            }
            set
            {
                if ( Input != null )
                {
                    Input.value = value;
                }
            }
        }
        /// <summary>
        /// Unlike InputValue, this does not check for a missing input. It also blanks the UILabel
        /// on the input's first child, so it needs an input that has at least one child carrying a
        /// UILabel.
        /// </summary>
        public void InputClear()
        {
            Input.value = string.Empty;
            Input.transform.GetChild( 0 ).GetComponent<UILabel>().text = string.Empty;
        }

        /// <summary>
        /// Returns the same transform so calls can be chained; a null transform comes back as null
        /// and nothing is touched.
        /// </summary>
        public Transform ActiveObj( Transform root, bool isActiove )
        {
            if ( root == null )
                return null;
            root.gameObject.SetActive( isActiove );
            return root;
        }
        public Transform ActiveObj( string path, bool isActiove )
        {
            // Returns null when there is no root, the path is empty or no child matches. FindChild
            // resolves the path relative to root, with '/' separating levels.
            if ( _root == null || string.IsNullOrEmpty( path ) )
                return null;
            Transform tmp = _root.FindChild( path );
            if ( tmp == null )
                return null;
            return ActiveObj( tmp, isActiove );
        }

        private UIGrid _uiGrid;
        public UIGrid grid
        {
            get { if (_uiGrid == null)
                {
                    _uiGrid = _gameObject.GetComponent<UIGrid>();
                }
                return _uiGrid;
            }
            set { _uiGrid = value; }
        }
        
        private UIPopupList _uiPopupList;
        public UIPopupList uiPopupList
        {
            get
            {
                if (_uiPopupList == null)
                {
                    _uiPopupList = _gameObject.GetComponent<UIPopupList>();
                }
                return _uiPopupList;
            }
        }
        private UIToggle _uiToggle;
        public UIToggle uiToggle
        {
            get
            {
                if (_uiToggle == null)
                {
                    _uiToggle = _gameObject.GetComponent<UIToggle>();
                }
                return _uiToggle;
            }
        }
    }
}
