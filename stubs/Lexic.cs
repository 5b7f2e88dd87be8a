// Stand-in for the Lexic name generator package: a type only, since Pays holds one and calls nothing on it.
namespace Lexic {
	public class NameGenerator { }
}
