/// <summary>
/// Declares one boolean query, CheckEnableConditions, for implementers to answer.
/// </summary>
public interface ISaveMeHelper
{
	bool CheckEnableConditions();
}
