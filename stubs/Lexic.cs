// Stand-in for the Lexic name generator package: a type only, as Pays calls nothing on it.
namespace Lexic {
	public class NameGenerator { }
}
