/*
 * Common base for UIPata's pages. Each page owns a child object, mObj, under the window and is
 * shown or hidden by toggling that object. Subclasses may override Enable and Refresh, which do
 * nothing here.
 */
using IFUI;

public abstract class UIPata_base
{
	protected UnityEngine.GameObject mObj;

	/// <summary>
	/// Calls the virtual _Create, so a subclass override runs before the subclass constructor body.
	/// The derived class's field initializers have already run by then.
	/// </summary>
	public UIPata_base(UnityEngine.GameObject WindowParent)
	{
		_Create(WindowParent);
	}

	protected virtual bool CheckActive()
	{
		if (mObj == null || mObj.transform == null)
		{
			return false;
		}
		return true;
	}

	protected virtual void _Create(UnityEngine.GameObject WindowParent)
	{
		mObj = FUITool.AddEmptyObject(WindowParent, "challenge");
	}

	public virtual bool IsActive()
	{
		return mObj.activeSelf;
	}

	public virtual void Enable(bool isEnable)
	{
	}

	public virtual void Show(bool isShow)
	{
		if (mObj != null && mObj.transform != null)
		{
			mObj.SetActive(isShow);
		}
	}

	public virtual void Refresh()
	{
	}

	/// <summary>
	/// Lays out gold, then diamond, then each item in a row spaced 78 apart from (x, y), skipping
	/// any kind that is absent. With gold, no diamond and two items, the icons sit at x, x+78 and
	/// x+156. A missing reward entry adds nothing.
	/// </summary>
	protected void _AddReward(UnityEngine.GameObject parent, uint reward, float x, float y)
	{
		ECsvItemEffect itemEffect = null;
		if (!LSingleton<MCsv>.Instance.TryGetValue<ECsvItemEffect>(reward, out itemEffect) || itemEffect == null)
		{
			return;
		}
		int slot = 0;
		if (itemEffect.gold != null && itemEffect.gold.Length > 0)
		{
			IFUIEx.ButtonRes(SCommon.Money.gold, parent, new UnityEngine.Vector2(x + 78 * slot, y), 0.6f, (int)itemEffect.gold[itemEffect.gold.Length - 1]);
			slot++;
		}
		if (itemEffect.diamond != null && itemEffect.diamond.Length > 0)
		{
			IFUIEx.ButtonRes(SCommon.Money.diamond, parent, new UnityEngine.Vector2(x + 78 * slot, y), 0.6f, (int)itemEffect.diamond[itemEffect.diamond.Length - 1]);
			slot++;
		}
		if (itemEffect.items != null)
		{
			foreach (ECsvWItems item in itemEffect.items)
			{
				IFUIEx.ButtonItem(item.Id, parent, new UnityEngine.Vector2(x + 78 * slot, y), 0.6f, item.Num, true);
				slot++;
			}
		}
	}
}
