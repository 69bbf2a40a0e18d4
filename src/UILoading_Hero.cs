/*
 * Fills a hero loading screen from a Record_Loading_Info: background, localized prefix, name and
 * description, plus a star row for the hero's grade. The prefix label is placed to the left of the
 * name label using the name's measured width. A null record leaves the screen unchanged.
 */
using System.Collections.Generic;

using UnityEngine;

public class UILoading_Hero : MonoBehaviour
{
    public UITextureFromAssetBundle backgroundTexture;
    public UILabel heroPrefixLabel;
    public UILabel heroNameLabel;
    public UILabel heroDescLabel;
    public List<UITexture> starTextureList;

    void Awake()
    {
    }

    public void Show(Record_Loading_Info i_recordLodingInfo)
    {
        if (i_recordLodingInfo == null)
            return;

        // Background.
        backgroundTexture.spriteName = i_recordLodingInfo.BackgroundName;

        // Hero Name.
        heroPrefixLabel.text = LocaleString.Find(i_recordLodingInfo.HeroPrefix);
        heroNameLabel.text = LocaleString.Find(i_recordLodingInfo.HeroName);

        // Hero Description.
        heroDescLabel.text = LocaleString.Find(i_recordLodingInfo.HeroDesc);

        Vector2 heroNameLabelSize = heroNameLabel.relativeSize;
        int heroNameFontSize = heroNameLabel.font.size;
        // The name's width in local units is its relative size times the font size. For example,
        // relativeSize.x 4 with font size 20 gives 80.
        float heroNameWidth = heroNameLabelSize.x * heroNameFontSize;
        Vector3 heroPrefixLabelPosition = heroNameLabel.transform.localPosition;
        // Places the prefix to the left of the name, one name width plus 20 units away. With the
        // name at x 0 and width 80, the prefix lands at x -100.
        heroPrefixLabelPosition.x = heroPrefixLabelPosition.x - (heroNameWidth + 20f);
        heroPrefixLabel.transform.localPosition = heroPrefixLabelPosition;

        // Star Grade.
        foreach (UITexture textureItem in starTextureList)
        {
            // All stars are hidden first, so a lower grade than the last shown leaves no extra
            // stars visible.
            textureItem.gameObject.SetActive(false);
        }

		int heroGrade = (int) i_recordLodingInfo.HeroGrade;
        // Turns on the first HeroGrade stars. A grade of 0 shows none, and a grade above
        // starTextureList.Count throws on indexing.
        for (int heroItemIndex = 0; heroItemIndex < heroGrade; heroItemIndex++)
        {
            starTextureList[heroItemIndex].gameObject.SetActive(true);
        }

        gameObject.SetActive(true);
    }
}
