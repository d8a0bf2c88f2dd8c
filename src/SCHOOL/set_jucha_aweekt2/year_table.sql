CREATE TABLE time_table (u1 TEXT, st2 INTEGER);
CREATE TABLE year_table (ano INTEGER, anow TEXT, aweekt TEXT, asubj TEXT, ailsu TEXT);
