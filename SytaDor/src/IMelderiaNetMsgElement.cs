/*
 * Visitor entry point: implementers call the Visit overload matching their own type.
 */
namespace SytaDor
{
	public interface IMelderiaNetMsgElement
	{
		void Accept(IMelderiaNetMsgElementVisitor visitor);
	}
}
