using System.Windows.Forms;

namespace Bricks4Pocket
{
	/// <summary>
	/// Observador de los controles
	/// </summary>
	public interface IInputObserver
	{
		void MoveLeft();

		void MoveRight();

		void MoveUp();

		void MoveDown();
	}
}
