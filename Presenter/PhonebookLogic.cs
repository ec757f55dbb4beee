/*
 * Four data classes derived from PresenterDataAbstractBase, none with fields or state of its own.
 * Each overrides InfoString to return a fixed name and overrides Erase with an empty body, since
 * there is nothing to clear.
 */
using Gardetix.TeldaLor.Pcsw.Card;

namespace Gardetix.TeldaLor.Pcsw.Presenter
{
  public class PhonebookCardChangePropagate : PresenterDataAbstractBase
  {
    internal override string InfoString()
    {
      return "PhoneBookCardChangePropagate";
    }
    internal override void Erase()
    {
    }
  }
  
  public class PhonebookSimDataChangePropagate : PresenterDataAbstractBase
  {
    internal override string InfoString()
    {
      return "PhoneBookSimDataChangePropagate";
    }
    internal override void Erase()
    {
    }
  }
  
  public class PhonebookSimProgressPropagate : PresenterDataAbstractBase
  {
    internal override string InfoString()
    {
      return "PhoneBookProgressPropagate";
    }
    internal override void Erase()
    {
    }
  }
  public class PhonebookSavedDataChange : PresenterDataAbstractBase
  {
    internal override string InfoString()
    {
      return "PhoneBookSavedDataChange";
    }
    internal override void Erase()
    {
    }
  }
}
