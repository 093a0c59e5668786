/*
 * Carries a product list to event handlers; the constructor keeps the caller's list reference, so
 * later changes to that list show through ProductList.
 */
using System;
using System.Collections.Generic;
using EPOS.Entity;

namespace LabelPrinterV3
{
    public class SelectGoodsEventArgs : EventArgs
    {
        private readonly List<ProductExt> productList;

        public SelectGoodsEventArgs(List<ProductExt> productList)
        {
            this.productList = productList;
        }

        public List<ProductExt> ProductList
        {
            get { return productList; }
        }
    }
}
