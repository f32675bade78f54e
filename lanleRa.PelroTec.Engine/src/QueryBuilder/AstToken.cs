/*
 * A leaf node that stores one piece of SQL text and writes it as an identifier; subclasses change
 * how the text is written or stored through BuildSQLDirect and SetToken.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class AstToken : AstNode
    {
        private string _token = "";

        public string Token
        {
            get { return _token; }
            set { SetToken(value); }
        }

        public AstToken(BaseSQLContext sqlContext)
            : base(sqlContext)
        {

        }

        public AstToken(BaseSQLContext sqlContext, string token) : base(sqlContext)
        {
            // Goes through the virtual SetToken, so a subclass override runs before that
            // subclass's constructor body.
            Token = token;
        }

        public override void Dispose()
        {
            this._token = null;
            base.Dispose();
        }

        public override void Assign(object source)
        {
            base.Assign(source);
            // Copies the field directly, bypassing SetToken.
            if (source is AstToken)
                _token = ((AstToken)source).Token;
        }

		public AstToken Clone(BaseSQLContext sqlContext)
		{
			return (AstToken)base.Clone(sqlContext);
		}

		public bool IsEmpty()
        {
            // True for both null and empty text.
            return string.IsNullOrEmpty(Token);
        }

        protected virtual void SetToken(string value)
        {
            _token = value;
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteIdentifier(this.Token);
        }
    }
}
