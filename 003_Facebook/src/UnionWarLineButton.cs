/*
 * Shows one war line's star progress as a selectable button. The static onlyButton holds the
 * currently selected button, so a click deselects the previous one, scales this one up and passes
 * its id to UnionWarMap.
 */
using UnityEngine;

public class UnionWarLineButton : MonoBehaviour
{
    public static UnionWarLineButton onlyButton;

    private int id;

    public UILabel stars;

    public UISprite image;

    public GameObject star;

    public GameObject person;

    public void Init(int i, int currentStars, int totalStars, string img, bool p_or_star)
    {
        id = i;

        // In person mode, integer division rescales the counts: currentStars 9 and totalStars 40
        // give 3 and 10.
        if (p_or_star)
        {
            // 人图片
            SetStarNum(currentStars / 3, (totalStars - 10) / 3);
        }
        else
        {
            SetStarNum(currentStars, totalStars);
        }
        image.spriteName = img;
        star.SetActive(!p_or_star);
        person.SetActive(p_or_star);
    }

    public void SetStarNum(int currentStars, int totalStars)
    {
        // 占领是占领的颜色显示意思
        if (GameUnionWarManager.instance.IsPlace)
        {
            // In occupation mode the remaining count is shown: 3 of 10 displays "7/10".
            stars.text = (totalStars - currentStars).ToString() + "/" + totalStars.ToString();
        }
        else
        {
            stars.text = currentStars.ToString() + "/" + totalStars.ToString();
        }
    }

    // 战线点击
    public void Click()
    {
        if (onlyButton != null)
        {
            onlyButton.SetSelected(false);
        }
        SetSelected(true);

        onlyButton = this;
        UnionWarMap.map.LineButtonClick(id);
    }

    // 点击
    public void SetSelected(bool selected)
    {
        // The image needs a TweenScale component.
        TweenScale ts = image.GetComponent<TweenScale>();
        if (selected)
        {
            ts.PlayForward();
        }
        else
        {
            // Deselecting resets the tween and forces the scale back to one, so no partial scale
            // stays visible.
            ts.Reset();
            image.transform.localScale = Vector3.one;
        }
        ts.enabled = selected;
    }
}
