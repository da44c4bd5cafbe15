/*
 * Keeps one shared, lazily built ImageList of 16x16 intellisense icons and hands out indices into
 * it. The constants give the positions of the eleven built-in images. AddIcon maps an icon to an
 * index by its hash code, reusing a recorded index or appending the converted bitmap and recording
 * it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Garletor.Desktop.Platform.PluginManagement;
using IconUtil = Garletor.Platform.UI.IconUtil;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
	public static class IntellisenseIcons
	{
		private static ImageList _imageList;
		/// <summary>
		/// Maps an icon's GetHashCode value to its image index, so repeated AddIcon calls with an
		/// equal hash reuse one slot instead of growing the list.
		/// </summary>
		private static Dictionary<int, int> _hashImageIndexMap;

		#region Constants
		/// <summary>
		/// Each constant equals the position at which the ImageList getter adds its image, so
		/// reordering those Add calls changes what these values point at.
		/// </summary>
		public const int Empty = 0;
		public const int TM = 1;
		public const int SimplePhrasePairs = 2;
		public const int AutoText = 3;
		public const int Submenu = 4;
		public const int Dictionary = 5;
	    public const int Termbase = 6;
	    public const int ExactTmMatch = 7;
	    public const int FuzzyTmMatch = 8;
	    public const int MtMatch = 9;
	    public const int ConcordanceResult = 10;

        #endregion

        public static ImageList ImageList
		{
			get
			{
				if (_imageList == null)
				{
					_imageList = new ImageList();

				    // The map is created together with the list, which lets AddIcon rely on both
				    // existing once it has read ImageList.
				    _hashImageIndexMap = new Dictionary<int, int>();
			        _imageList.Images.Add(ImageResources.IntellisenseEmpty);
                    _imageList.Images.Add(ImageResources.IntellisenseTM);
					_imageList.Images.Add(ImageResources.IntellisenseSimplePhrasePair);
					_imageList.Images.Add(ImageResources.IntellisenseAutoText);
					_imageList.Images.Add(ImageResources.SubmenuArrow);
					_imageList.Images.Add(ImageResources.IntellisenseDictionary);
			        _imageList.Images.Add(ImageResources.IntellisenseTermBase);
			        _imageList.Images.Add(IconUtil.IconToBitmap(ImageResources.AnyAutoSuggest_ExactTmMatch, 16, 16));
			        _imageList.Images.Add(IconUtil.IconToBitmap(ImageResources.AnyAutoSuggest_FuzzyTmMatch, 16, 16));
			        _imageList.Images.Add(IconUtil.IconToBitmap(ImageResources.AnyAutoSuggest_MtMatch, 16, 16));
			        _imageList.Images.Add(IconUtil.IconToBitmap(ImageResources.AnyAutoSuggest_ConcordanceResult, 16, 16));
                    // Only eight built-ins are seeded; Empty, SimplePhrasePairs and Submenu get no
                    // map entries.
                    _hashImageIndexMap[ImageResources.IntellisenseTM.GetHashCode()] = TM;
                    _hashImageIndexMap[ImageResources.IntellisenseAutoText.GetHashCode()] = AutoText;
                    _hashImageIndexMap[ImageResources.IntellisenseDictionary.GetHashCode()] = Dictionary;
			        _hashImageIndexMap[ImageResources.IntellisenseTermBase.GetHashCode()] = Termbase;
			        _hashImageIndexMap[ImageResources.AnyAutoSuggest_ExactTmMatch.GetHashCode()] = ExactTmMatch;
			        _hashImageIndexMap[ImageResources.AnyAutoSuggest_FuzzyTmMatch.GetHashCode()] = FuzzyTmMatch;
			        _hashImageIndexMap[ImageResources.AnyAutoSuggest_MtMatch.GetHashCode()] = MtMatch;
			        _hashImageIndexMap[ImageResources.AnyAutoSuggest_ConcordanceResult.GetHashCode()] = ConcordanceResult;
                }

				return _imageList;
			}
		}

        /// <summary>
        /// A null icon yields 0, the Empty image. Example: the first unseen icon after the eleven
        /// built-ins gets index 11, and a later call with an icon of the same hash code returns 11
        /// without adding.
        /// </summary>
        public static int AddIcon(Icon newIcon)
        {
            int imageIndex = 0;//The Empty icon

            if (newIcon == null)
                return imageIndex;

            // Reading the property builds the list and map if needed, before the map is used
            // below.
            var dummy = ImageList;//Initialise

            Bitmap image = IconUtil.IconToBitmap(newIcon, 16, 16);
            if (!_hashImageIndexMap.TryGetValue(newIcon.GetHashCode(), out imageIndex))
            {
                // The new image's index is the count taken before adding it.
                imageIndex = _imageList.Images.Count;
                _imageList.Images.Add(image);

                _hashImageIndexMap[newIcon.GetHashCode()] = imageIndex;
            }

            return imageIndex;
        }
	}
}
