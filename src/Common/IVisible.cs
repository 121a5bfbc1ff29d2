/*
 * Lets an implementer receive a visibility flag through one void method.
 */
namespace GARDANIA.RegoCheck.Common {
    public interface IVisible {
        void IsVisible(bool isVisible);
    }
}
