/*
 * Exposes an SqlDataSource's queries to the property grid as a virtual property named
 * EditableQueries, whose value is a new XRSqlQueryCollection built around the data source on each
 * read.
 */
using DevExpress.DataAccess.Sql;
using System;
using System.ComponentModel;

namespace DevExpress.Xpf.Reports.UserDesigner.Native {
	public class EditableQueriesPropertyDescriptor : EditableCollectionPropertyDescriptor {
		public EditableQueriesPropertyDescriptor(PropertyDescriptor baseDescriptor)
			: base(baseDescriptor) {
		}
		public override string Name { get { return "EditableQueries"; } }
		public override Type PropertyType {
			get { return typeof(XRSqlQueryCollection); }
		}
		public override object GetValue(object component) {
			return new XRSqlQueryCollection((SqlDataSource)component);
		}
	}
}
