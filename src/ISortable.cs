/// <summary>
/// Any to be sorted data may it be html or action related. To manage how the stuff should be sorted in editor
/// </summary>
public interface ISortable{
	/// <summary>
	/// Call to inform the sortable object that it is in the process of being sorted.
	/// </summary>
	/// <param name="index">The arbitrary index provided for sorting.</param>
	void Sort(int index);
}
