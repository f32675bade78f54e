/*
 * Holds constraint metadata: the owner, name and type of each constraint, the referenced owner and
 * name, and its columns with their positions. ConstraintsList finds a constraint by owner and
 * name.
 */
using System.Collections;

namespace lanleRa.PelroTec.QueryBuilder
{
 internal class Constraint
 {
  public ConstraintsColumnsList Columns {get {return fColumns;}}
  private ConstraintsColumnsList fColumns=new ConstraintsColumnsList();
  public AstTokenIdentifier Owner;
  public AstTokenIdentifier Name;
  public string ConstraintType;
  public AstTokenIdentifier ROwner;
  public AstTokenIdentifier RName;
 } //class Constraint

 internal class ConstraintsList: ArrayList
 {
  public Constraint FindConstraint(AstTokenIdentifier owner,AstTokenIdentifier name)
  {  
   for (int i=0;i<Count;i++)
   {
    Constraint Result=(Constraint)this[i];
    // The comparison uses name.SQLContext, so name must not be null. The first match is returned,
    // or null if none matches.
    if ((name.SQLContext.IsIdentifiersEqual(Result.Name,name))&&(name.SQLContext.IsIdentifiersEqual(Result.Owner,owner)))
     return Result;
   } //for 
   return null;
  }  
 } //class ConstraintsList

 internal class ConstraintColumn
 {
  public AstTokenIdentifier Owner;
  public AstTokenIdentifier Name;
  public AstTokenIdentifier TableName;
  public AstTokenIdentifier ColName;
  public int Pos;
 } //class ConstraintColumn

 internal class ConstraintsColumnsList: ArrayList {}
} //namespace lanleRa.PelroTec.QueryBuilder
