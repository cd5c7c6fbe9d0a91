using UnityEngine;

/// <summary>
/// A grade's badge; hidden for no grade (0 or less).
/// </summary>
public class UI_ItemGradeInfo : MonoBehaviour
{
	public UISprite gradeSprite;

	public void SetGrade(int grade)
	{
		UnityHelper.SetActive(gradeSprite, grade > 0);
		if (null != gradeSprite)
		{
			gradeSprite.spriteName = "UI_grade" + grade;
		}
	}
}
